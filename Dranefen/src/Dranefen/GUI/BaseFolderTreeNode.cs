using System;
using System.Collections.Generic;
using System.IO;

namespace Dranefen.GUI
{
	/// <summary>
	/// Base class for type folder nodes
	/// </summary>
	public abstract partial class BaseFolderTreeNode
	{
		/// <summary>
		/// Creates a node for the given folder, matching files against the given patterns
		/// </summary>
        public BaseFolderTreeNode(string path, string[] patterns)
        {
            // The path and patterns are stored without checks. Patterns is shared by reference
            // with every child node created in CreateChildren.
            this.path = path;
            this.patterns = patterns;
        }

        /// <summary>
        /// The list of patterns relevant to this folder
        /// </summary>
        public string[] Patterns
        {
            get
            {
                return patterns;
            }
        }
        private string[] patterns;

		/// <summary>
		/// The full path of the folder this node represents
		/// </summary>
		public string Path 
		{ 
			get 
			{
				return path;
			}
		}
		private string path;

        /// <summary>
		/// The Loading state of this node.
		/// It must be set to a higher state once data has been loaded.
		/// </summary>
        public NodeLoadingState LoadingState
        {
            get
            {
                return state;
            }
           protected set
            {
                state = value;
            }
        }
        private NodeLoadingState state;

		/// <summary>
		/// The child folders of this node.
		/// A node can be cut-off from its children, 
		/// but they will not be display unless ParentNode.LoadChildren is called
		/// </summary>
		public List<ChildFolderTreeNode> ChildNodes 
		{ 
			get 
			{
				return childNodes;
			}
           protected set
            {
				childNodes = value;
			}
		}
		/// <summary>
		/// The list starts empty rather than null, so CreateChildren and callers can enumerate it
		/// before anything has loaded.
		/// </summary>
		private List<ChildFolderTreeNode> childNodes = new List<ChildFolderTreeNode>();

		/// <summary>
		/// The depth of this node.
		/// 1 = root folder, 2 = top-level folder, etc
		/// </summary>
        public int Depth
        {
            get
            {
                return depth;
            }
            protected set 
            {
                depth = value;
            }
        }
        private int depth;


		/// <summary>
		/// Contains details of all the files and child folders under this node
		/// </summary>
        public FolderData FolderData
        {
            get
            {
                return folderData;
            }
            internal set
            {
                folderData = value;
            }
        }
        private FolderData folderData;

		/// <summary>
		/// This recursive method creates the child nodes of the currentParent node, 
		/// loading all files within each node, as well as the filenames of child folders
		/// </summary>
		/// <param name="currentParent">The node which receives the created child nodes</param>
		/// <param name="baseDepth">The depth of the node from which this recursive loading started</param>
        protected void CreateChildren(BaseFolderTreeNode currentParent, int baseDepth)
        {
            // Listeners hear of the start before the existing child list is cleared, so they can
            // drop what they show for this node before new children arrive.
            OnStartedLoadingChildren(this, new TreeNodeEventArgs(this));

            // ChildNodes is cleared and added to under a lock on the node running this loop. Other
            // code touching the list should take the same lock.
            lock (this)
            {
                ChildNodes.Clear();
            }
            foreach (string subFolder in FolderData.SubFolders)
            {
                // currentParent must be a RootFolderTreeNode or a ChildFolderTreeNode. Any other
                // subclass makes the cast yield null, and reading RootNode then throws.
                RootFolderTreeNode root = (currentParent is RootFolderTreeNode ? currentParent as RootFolderTreeNode : (currentParent as ChildFolderTreeNode).RootNode);
                ChildFolderTreeNode newNode = new ChildFolderTreeNode(root, currentParent, subFolder, Patterns);
                // Depth counts from the node that owns the list. A subfolder flattened into
                // currentParent therefore gets the same depth as its empty parent would have had.
                newNode.Depth = currentParent.Depth + 1;

                // This flag tells that the metadata load did not throw. Any exception
                // from AddChildFolderMetaData drops this subfolder silently, with no event and no
                // retry.
                bool metaDataLoaded = true;
                try
                {
                    // currentParent raises the request events, but newNode is the node that
                    // receives FolderData and the MetaOnly state.
                    currentParent.AddChildFolderMetaData(newNode);
                }
                catch 
                { 
                    metaDataLoaded = false; 
                }

                if (metaDataLoaded)
                {
                    // FolderData stays null when no handler supplied data and the directory no
                    // longer exists on disk. Such a subfolder is skipped entirely.
                    if (newNode.FolderData != null)
                    {
                        // A folder with no matching files is shown only when LoadEmptyFolders is
                        // set. Otherwise its own subfolders are loaded straight into
                        // currentParent, so the empty level disappears from the tree. Subfolders
                        // are still followed when there are no files.
                        if (newNode.FolderData.Files.Count > 0 || root.LoadEmptyFolders)
                        {
                            lock (this)
                            {
                                currentParent.ChildNodes.Add(newNode);
                            }
                            currentParent.OnNodeSubFolderAdded(this, new TreeNodeEventArgs(newNode));

                            // Depth is measured from where this load began, not from the tree
                            // root. For example, with baseDepth 1 and MaxLoadingDepth 3, a node at
                            // depth 2 (actualDepth 1) or depth 3 (actualDepth 2) keeps descending.
                            // A node at depth 4 (actualDepth 3) stops and raises
                            // NodeLoadedClosestChildren instead.
                            int actualDepth = newNode.Depth - baseDepth;
                            if (actualDepth < root.MaxLoadingDepth)
                            {
                                // The state is set to Full before recursing, so listeners of the
                                // events raised during the descent already see this node as
                                // loaded.
                                newNode.LoadingState = NodeLoadingState.Full;
                                // baseDepth is passed on unchanged, so the limit is kept relative
                                // to the starting node through the whole recursion.
                                newNode.CreateChildren(newNode, baseDepth);
                            }
                            else
                            {
                                // A node at the depth limit holds only its FolderData, including
                                // the names of its subfolders; they are turned into nodes later, by
                                // DoQuickEnumeration, since the node is not yet Full.
                                newNode.LoadingState = NodeLoadingState.ClosestChildrenLoaded;
                                newNode.OnNodeLoadedClosestChildren(this, new TreeNodeEventArgs(newNode));
                            }
                        }
                        else
                            newNode.CreateChildren(currentParent, baseDepth);
                    }
                }
            }
			
            // The state is set only after every subfolder has been processed, so Full on this node
            // means the loop has finished.
            LoadingState = NodeLoadingState.Full;
            OnNodeCompletedLoadingChildren(this, new TreeNodeEventArgs(this));
        }
		
		/// <summary>
		/// Forces the node to redisplay its files and child folders
		/// </summary>
        internal void RefreshNode()
        {
            RefreshNode(this);
        }

		/// <summary>
		/// Loads the file list (not child folders) for the node,
		/// and raises the state of the node to MetaOnly
		/// </summary>
		/// <param name="node">The node whose state should be MetaOnly on completion</param>
        internal void AddChildFolderMetaData(BaseFolderTreeNode node)
        {
            // A handler of RequestingChildNodeDetails may supply FolderData, for example from a
            // cache. The disk is read only when no handler sets it.
            FolderDataEventArgs args = new FolderDataEventArgs(node);
            OnRequestingChildNodeDetails(this, args);
            if (args.FolderData != null)
                node.FolderData = args.FolderData;
            else
            {
                // A missing directory leaves FolderData unchanged rather than throwing, so a
                // previously loaded FolderData can survive here.
                if (System.IO.Directory.Exists(node.Path))
                {
                    node.FolderData = new ExtendedFolderData(node.Path, node.Patterns);
                }
            }
            if (node.FolderData != null)
            {
                // The state is only ever raised here, never lowered. ChildNodeMetaDetailsLoaded
                // fires only on the first move to MetaOnly, not on every reload.
                if (node.LoadingState < NodeLoadingState.MetaOnly)
                {
                    node.LoadingState = NodeLoadingState.MetaOnly;
                    OnChildNodeMetaDetailsLoaded(this, new TreeNodeEventArgs(node));
                }
                // NotifyContentChanged below is reached only when no FolderData could be obtained.
                return;
            }
            node.NotifyContentChanged(true);
        }
		#region NodeRemoved
		/// <summary>
		/// This event is raised every time any child folder in this tree is removed
		/// </summary>
		public event EventHandler<TreeNodeEventArgs> NodeRemoved;

		/// <summary>
		/// This method is called whenever any child folder of this node is removed
		/// </summary>
		/// <param name="sender">The node whose child folder has been removed</param>
		/// <param name="e">Details about the node which was removed</param>
        protected void OnNodeRemoved(object sender, TreeNodeEventArgs e)
        {
            // Every On* method raises its event with the sender it was given. Nested nodes pass
            // themselves or their parent as sender, so a listener must read the node from the
            // event arguments, not from the sender.
            if (NodeRemoved != null)
				NodeRemoved(sender, e);
		}
		#endregion NodeRemoved

		#region ContentChanged
		/// <summary>
		/// This event is raised any time any child has finished loading all of its files and sub folders
		/// </summary>
		public event EventHandler<TreeNodeEventArgs> ContentChanged;

		/// <summary>
		/// This method is called any time any child has finished loading all of its files and sub folders
		/// </summary>
		/// <param name="sender">The node whose contents have changed</param>
		/// <param name="e">Details about the node which caused the change</param>
        protected void OnContentChanged(object sender, TreeNodeEventArgs e)
        {
            if (ContentChanged != null)
				ContentChanged(sender, e);
		}
		#endregion ContentChanged

		#region StartedLoadingChildren
		/// <summary>
		/// This event is raised when ParentNode.LoadChildren has been called on this node,
		/// and all of the parent's meta data has been found
		/// </summary>
		public event EventHandler<TreeNodeEventArgs> StartedLoadingChildren;

        /// <summary>
        /// This method is called when ParentNode.LoadChildren has been called on this node,
        /// and all of the parent's meta data has been found
        /// </summary>
        /// <param name="sender">The node which started loading child folders</param>
        /// <param name="e">Details about the node which started loading child folders</param>
        protected virtual void OnStartedLoadingChildren(object sender, TreeNodeEventArgs e)
        {
			if (StartedLoadingChildren != null)
				StartedLoadingChildren(sender, e);
		}
		#endregion StartedLoadingChildren

		#region ChildNodeMetaDetailsLoaded
		/// <summary>
		/// This event is raised whever any child directory has had it's meta data loaded,
		/// be it a list of the files within it, or a list of SubFolders
		/// </summary>
		public event EventHandler<TreeNodeEventArgs> ChildNodeMetaDetailsLoaded;
		
        /// <summary>
        /// This method is called whenever any child directory has had it's meta data loaded,
        /// be it a list of the files within it, or a list of SubFolders
        /// </summary>
        /// <param name="sender">The child node whose details have been loaded</param>
        /// <param name="e">Details about the node which has had its details loaded</param>
        protected virtual void OnChildNodeMetaDetailsLoaded(object sender, TreeNodeEventArgs e)
        {
			if (ChildNodeMetaDetailsLoaded != null)
				ChildNodeMetaDetailsLoaded(sender, e);
		}
		#endregion ChildNodeMetaDetailsLoaded

		#region NodeLoadedClosestChildren
        /// <summary>
        /// This event is raised whenever any child directory has had loaded up to the 
        /// maximum depth which auto-loading is allowed to load for (see RootFolderTreeNode.MaxLoadingDepth)
        /// </summary>
		public event EventHandler<TreeNodeEventArgs> NodeLoadedClosestChildren;

        /// <summary>
        /// This method is called whenever any child directory has had loaded up to the 
        /// maximum depth which auto-loading is allowed to load for (see RootFolderTreeNode.MaxLoadingDepth)
        /// </summary>
        /// <param name="sender">The node which is closest to having all of its parents and children loaded</param>
        /// <param name="e">Details about the node which is closest to having all of its parents and children loaded</param>
		protected virtual void OnNodeLoadedClosestChildren(object sender, TreeNodeEventArgs e)
        {
			if (NodeLoadedClosestChildren != null)
				NodeLoadedClosestChildren(sender, e);
		}
		#endregion NodeLoadedClosestChildren

		#region NodeCompletedLoadingChildren

        /// <summary>
        /// This event is raised whenever any child directory has had all of its child directories loaded
        /// </summary>
		public event EventHandler<TreeNodeEventArgs> NodeCompletedLoadingChildren;

        /// <summary>
        /// This method is called whenever any child directory has had all of its child directories loaded
        /// </summary>
        /// <param name="sender">The node which has all of its child directories loaded</param>
        /// <param name="e">Details about the node which has all of its child directories loaded</param>
        protected virtual void OnNodeCompletedLoadingChildren(object sender, TreeNodeEventArgs e)
        {
			if (NodeCompletedLoadingChildren != null)
				NodeCompletedLoadingChildren(sender, e);
		}
		#endregion NodeCompletedLoadingChildren

		#region NodeSubFolderAdded
        /// <summary>
        /// This event is raised whenever a sub-directory has been created for any node. A sub-directory is only created if it contains
        /// at least one file, or o RootFolderTreeNode.LoadEmptyFolders is true
        /// </summary>
        public event EventHandler<TreeNodeEventArgs> NodeSubFolderAdded;

        /// <summary>
        /// This method is called whenever a sub-directory has been created for this node
        /// </summary>
        /// <param name="sender">The node which created the sub-directory</param>
        /// <param name="e">Details about the sub-directory which has been added</param>
        protected virtual void OnNodeSubFolderAdded(object sender, TreeNodeEventArgs e)
        {
			if (NodeSubFolderAdded != null)
				NodeSubFolderAdded(sender, e);
		}
		#endregion NodeSubFolderAdded

		#region RequestingChildNodeDetails
        /// <summary>
        /// This event is raised whenever the internal logic of a FileTreeView requires more details about a ChildFileTreeNode
        /// </summary>
        public event EventHandler<FolderDataEventArgs> RequestingChildNodeDetails;

        /// <summary> 
        /// This method is called whenever the internal logic of a FileTreeView requires more details about a ChildFileTreeNode
        /// </summary>
        /// <param name="sender">The ChildFileTreeNode for which the details should refer</param>
        /// <param name="e">Used to set the FolderData of the node</param>
        protected virtual void OnRequestingChildNodeDetails(object sender, FolderDataEventArgs e)
        {
			if (RequestingChildNodeDetails != null)
				RequestingChildNodeDetails(sender, e);
		}
		#endregion RequestingChildNodeDetails
    }
}
