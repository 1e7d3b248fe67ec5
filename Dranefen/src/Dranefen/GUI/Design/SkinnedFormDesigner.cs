using System.Windows.Forms.Design;

namespace Dranefen.GUI.Design {
	/// <summary>
	/// Design-time designer of SkinnedForm; it adds nothing to the document designer.
	/// </summary>
	public class SkinnedFormDesigner : DocumentDesigner {
	}
}
