/*
 * Shows two image viewer options as checkboxes bound to a shared configuration object.
 * UpdateConfigurationPanel copies the stored values into the checkboxes, and the
 * SavingConfiguration handler copies the checkbox states back when the configuration saves. The
 * panel subscribes in the constructor and unsubscribes on Disposed, so the configuration stops
 * holding a reference to a disposed panel.
 */
using System;
using System.Windows.Forms;

using Dranefen.ImageViewer.Properties;
using Dranefen.General;

namespace Dranefen.ImageViewer
{
	public partial class ImageViewerConfigurationPanel : ConfigurationPanel
	{
        #region States
        private ImageViewerConfiguration m_Config;

        #endregion

        #region Property
        public override string Title
        {
            get { return "ImageViewer"; }
        }

        public override string Description
        {
            get { return "Specify settings for the showroom display, slideshow, etc."; }
        }
        #endregion

        #region Constructor
		public ImageViewerConfigurationPanel(ImageViewerConfiguration config)
		{
			InitializeComponent();

            m_Config = config;
            m_Config.SavingConfiguration += new EventHandler(m_Config_SavingConfiguration);
            Disposed += new EventHandler(ImageViewerConfigurationPanel_Disposed);
        }

        private void ImageViewerConfigurationPanel_Disposed(object sender, EventArgs e)
        {
            // A freshly created delegate still removes the subscription, because delegate equality
            // compares target and method.
            m_Config.SavingConfiguration -= new EventHandler(m_Config_SavingConfiguration);
        }
        #endregion

        #region Methods
        public override void UpdateConfigurationPanel()
        {
            base.UpdateConfigurationPanel();
            chbActualSize.Checked = m_Config.ShowActualSize;
            chbImageTracker.Checked = m_Config.ShowImageTracker;
        }

        /// <summary>
        /// Checkbox edits reach the configuration only here, when a save is raised, not as the user
        /// clicks.
        /// </summary>
        private void m_Config_SavingConfiguration(object sender, EventArgs e)
        {
            m_Config.ShowActualSize = chbActualSize.Checked;
            m_Config.ShowImageTracker = chbImageTracker.Checked;
        }
        #endregion
    }

}
