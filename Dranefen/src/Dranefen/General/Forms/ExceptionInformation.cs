using System;
using System.Windows.Forms;

namespace Dranefen.General.Forms
{
    /// <summary>
    /// Shows the information that the <see cref="ExceptionDialog"/> sends about an <see cref="Exception"/>.
    /// </summary>
    public partial class ExceptionInformation : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionInformation"/> class.
        /// </summary>
        /// <param name="postData">The information sent with the exception.</param>
        /// <param name="exception"><see cref="Exception"/> to display.</param>
        public ExceptionInformation(string postData, Exception exception)
        {
            InitializeComponent();
            tbPostData.Text = postData;
            tbException.Text = exception.ToString();
        }
    }
}
