namespace Dranefen.Update
{
    using System.Windows.Forms;

    public sealed class ApplicationLocations
    {
        private string _applicationFolder;

        private ApplicationLocations(string applicationFolder)
        {
            this._applicationFolder = applicationFolder;
        }

        public static ApplicationLocations FromRunningApplication()
        {
            return new ApplicationLocations(Application.StartupPath);
        }

        public string ApplicationFolder
        {
            get { return this._applicationFolder; }
        }
    }
}
