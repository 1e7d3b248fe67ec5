/*
 * Node loading stages, from Unloaded, the zero default, through to Full.
 */
namespace Dranefen.GUI {
	public enum NodeLoadingState {
		Unloaded,
		MetaOnly,
		ClosestChildrenLoaded,
		StartedLoadingChildren,
		Full,
	}
}
