using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.General {
    /// <summary>
    /// A panel of the main application (showroom, editor, sharing), hosted by the main form
    /// </summary>
    public class BaseApplicationPanel : UserControl {
        /// <summary>
        /// Raised when the panel changes or deletes an image file; the host tells the other panels
        /// </summary>
        public event EventHandler<FileEventArgs> FileEvent;

        /// <summary>
        /// The main form that hosts the panel and its image basket
        /// </summary>
        public IApplicationHost Host { get; set; }

        /// <summary>
        /// The panel's actions on the basket's images, or null
        /// </summary>
        public virtual ContextMenuStrip BasketImageContextMenuStrip {
            get { return null; }
        }

        /// <summary>
        /// The panel's actions on the basket, or null
        /// </summary>
        public virtual ContextMenuStrip BasketGeneralContextMenuStrip {
            get { return null; }
        }

        /// <summary>
        /// Called before the basket's image menu shows; returns true to cancel it
        /// </summary>
        public virtual bool OnBasketImageContextShowing(object sender, Point mouseLocation) {
            return false;
        }

        /// <summary>
        /// Called before the basket's general menu shows; returns true to cancel it
        /// </summary>
        public virtual bool OnBasketGeneralContextShowing(object sender, Point mouseLocation) {
            return false;
        }

        /// <summary>
        /// Called when a basket image is double clicked; returns whether the panel handled it
        /// </summary>
        public virtual bool OnBasketImageDoubleClicked(string imagePath, MouseEventArgs e) {
            return false;
        }

        public virtual void OnKeyDownPreview(KeyEventArgs e) {
        }

        public virtual void OnKeyUpPreview(KeyEventArgs e) {
        }

        /// <summary>
        /// Called when another panel changed or deleted an image file
        /// </summary>
        public virtual void OnHostReportsFileEvent(BaseApplicationPanel sender, FileEventArgs e) {
        }

        public virtual void AbortAllOperations() {
        }

        public virtual void SavePanelState() {
        }

        protected void RaiseFileEvent(FileEventArgs e) {
            if (FileEvent != null)
                FileEvent(this, e);
        }
    }
}
