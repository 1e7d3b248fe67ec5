namespace Dranefen.Editor
{
    /// <summary>
    /// Configuration of the editor panel; it has no settings of its own.
    /// </summary>
    public class EditorConfiguration : General.Configuration
    {
        public EditorConfiguration()
            : base("Editor")
        {
        }

        public override void LoadDefaults()
        {
        }
    }
}
