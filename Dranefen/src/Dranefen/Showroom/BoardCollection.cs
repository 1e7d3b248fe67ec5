using System;
using System.Collections;
using System.Collections.Generic;
using SlimDX;
using SlimDX.Direct3D9;
using Dranefen.Introduction;

namespace Dranefen.Showroom
{
	/// <summary>
	/// The boards of a showroom, laid out in a formation. The formation puts its front board at
	/// the origin, facing the camera; rotating the formation brings the next board to the front.
	/// </summary>
	public class BoardCollection : IEnumerable<Board>, IDisposable
	{
		private readonly List<Board> boards = new List<Board>();
		private readonly ShowroomBase showroom;
		private readonly LayoutEngine layoutEngine;
		private FormationTypes formation = FormationTypes.Cylinder;
		private Board focusedBoard;
		private bool animationSuspended;
		private bool repositionSuspended;
		private int rotation;
		private readonly Vector3[] cameraOffsets = new Vector3[6];
		private List<string> boardsState = new List<string>();

		public event BoardEventEventHandler BoardAdded;
		public event BoardEventEventHandler BoardRemoved;
		public event BoardEventEventHandler FocusedChanged;
		/// <summary>Raised for each saved board state; setting Remove drops it.</summary>
		public event BoardStateEventHandler ValidateBoardState;

		public BoardCollection(ShowroomBase showroom)
		{
			this.showroom = showroom;
			this.layoutEngine = new LayoutEngine(this);
			this.BoardWidth = 10f;
			this.BoardHeight = 7.5f;
			this.BoardDepth = 0.1f;
			this.AnimationDuration = 50;
		}

		public ShowroomBase Showroom { get { return this.showroom; } }

		public Device Device { get { return this.showroom.Device; } }

		/// <summary>The timeline of the showroom's scene; null until the scene exists.</summary>
		public Timeline Timeline
		{
			get { return this.showroom.Scene == null ? null : this.showroom.Scene.GetTimeline(); }
		}

		public float BoardWidth { get; set; }
		public float BoardHeight { get; set; }
		public float BoardDepth { get; set; }

		/// <summary>The length of board and thumbnail moves, in frames.</summary>
		public int AnimationDuration { get; set; }

		public FormationTypes Formation
		{
			get { return this.formation; }
			set
			{
				this.formation = value;
				this.Reposition();
			}
		}

		public LayoutEngine CurrentLayoutEngine { get { return this.layoutEngine; } }

		// One engine lays out every formation.
		public LayoutEngine CylinderLayoutEngine { get { return this.layoutEngine; } }
		public LayoutEngine ColosseumLayoutEngine { get { return this.layoutEngine; } }
		public LayoutEngine HorizontalWheelLayoutEngine { get { return this.layoutEngine; } }
		public LayoutEngine VerticalWheelLayoutEngine { get { return this.layoutEngine; } }
		public LayoutEngine DiscsLayoutEngine { get { return this.layoutEngine; } }
		public LayoutEngine CarouselLayoutEngine { get { return this.layoutEngine; } }

		public FocusTypes FocusType { get; set; }

		public int Count { get { return this.boards.Count; } }

		public Board this[int index] { get { return this.boards[index]; } }

		public bool Focused { get { return this.focusedBoard != null; } }

		public Board FocusedBoard { get { return this.focusedBoard; } }

		internal bool AnimationSuspended { get { return this.animationSuspended || this.Timeline == null; } }

		public int IndexOf(Board board)
		{
			return this.boards.IndexOf(board);
		}

		/// <summary>Adds a board to the formation and to the scene.</summary>
		public void Add(Board board)
		{
			this.boards.Add(board);
			if (this.Timeline != null)
				this.Timeline.Items.Add(board);
			this.Reposition();
			if (this.BoardAdded != null)
				this.BoardAdded(this, new BoardEventArgs { Board = board });
		}

		/// <summary>Takes a board out of the formation and releases its thumbnails.</summary>
		public void Remove(Board board)
		{
			if (this.focusedBoard == board)
				this.UnFocus();
			this.boards.Remove(board);
			this.showroom.SelectedBoards.Remove(board);
			foreach (Thumbnail thumbnail in new List<Thumbnail>(board.Thumbnails))
			{
				thumbnail.Deselect();
				thumbnail.Dispose();
			}
			this.Reposition();
			if (this.BoardRemoved != null)
				this.BoardRemoved(this, new BoardEventArgs { Board = board });
		}

		public void SelectAll()
		{
			foreach (Board board in this.boards)
				if (!board.Selected)
				{
					board.Selected = true;
					this.showroom.SelectedBoards.Add(board);
				}
			this.showroom.UpdateScene();
		}

		public void ClearSelection()
		{
			foreach (Board board in this.boards)
				board.Selected = false;
			this.showroom.SelectedBoards.Clear();
			this.showroom.UpdateScene();
		}

		public void ClearThumbnailsSelection()
		{
			foreach (Board board in this.boards)
				board.Thumbnails.ClearSelection();
		}

		public int GetTotalThumbnailsCount()
		{
			int count = 0;
			foreach (Board board in this.boards)
				count += board.Thumbnails.Count;
			return count;
		}

		/// <summary>Holds Reposition back while many boards change.</summary>
		public void SuspendReposition()
		{
			this.repositionSuspended = true;
		}

		public void ResumeReposition(bool reposition)
		{
			this.repositionSuspended = false;
			if (reposition)
				this.Reposition();
		}

		/// <summary>The camera offsets of the formations, in the order of the formation types' names below.</summary>
		public void SetCameraOffsets(Vector3 cylinder, Vector3 colosseum, Vector3 horizontalWheel, Vector3 verticalWheel, Vector3 discs, Vector3 carousel)
		{
			this.cameraOffsets[(int)FormationTypes.Cylinder] = cylinder;
			this.cameraOffsets[(int)FormationTypes.Colosseum] = colosseum;
			this.cameraOffsets[(int)FormationTypes.HorizontalWheel] = horizontalWheel;
			this.cameraOffsets[(int)FormationTypes.VerticalWheel] = verticalWheel;
			this.cameraOffsets[(int)FormationTypes.Discs] = discs;
			this.cameraOffsets[(int)FormationTypes.Carousel] = carousel;
			this.RepositionCamera();
		}

		public void GetCameraOffsets(out Vector3 cylinder, out Vector3 colosseum, out Vector3 horizontalWheel, out Vector3 verticalWheel, out Vector3 discs, out Vector3 carousel)
		{
			cylinder = this.cameraOffsets[(int)FormationTypes.Cylinder];
			colosseum = this.cameraOffsets[(int)FormationTypes.Colosseum];
			horizontalWheel = this.cameraOffsets[(int)FormationTypes.HorizontalWheel];
			verticalWheel = this.cameraOffsets[(int)FormationTypes.VerticalWheel];
			discs = this.cameraOffsets[(int)FormationTypes.Discs];
			carousel = this.cameraOffsets[(int)FormationTypes.Carousel];
		}

		/// <summary>Puts the camera of the current formation back to its place, moving it there or at once.</summary>
		public void ResetFormationCameraOffset(bool animate)
		{
			this.cameraOffsets[(int)this.formation] = new Vector3();
			bool suspended = this.animationSuspended;
			this.animationSuspended = suspended || !animate;
			this.RepositionCamera();
			this.animationSuspended = suspended;
		}

		/// <summary>Keeps the saved board states (board identifiers) that are still valid.</summary>
		public void LoadBoardsState(string[] states)
		{
			this.boardsState = new List<string>(states);
			this.CleanBoardsState();
		}

		/// <summary>The saved board states with those of the boards shown added.</summary>
		public string[] SaveBoardsState()
		{
			foreach (Board board in this.boards)
				if (board.Identifier != null && !this.boardsState.Contains(board.Identifier))
					this.boardsState.Add(board.Identifier);
			return this.boardsState.ToArray();
		}

		public void CleanBoardsState()
		{
			this.boardsState.RemoveAll(delegate(string state)
			{
				BoardStateEventArgs e = new BoardStateEventArgs { Identifier = state };
				if (this.ValidateBoardState != null)
					this.ValidateBoardState(this, e);
				return e.Remove;
			});
		}

		public void SuspendAnimation()
		{
			this.animationSuspended = true;
		}

		public void ResumeAnimation()
		{
			this.animationSuspended = false;
		}

		/// <summary>Turns the formation by a number of boards.</summary>
		public void RotateFormation(int boards)
		{
			this.rotation += boards;
			this.Reposition();
		}

		/// <summary>Moves the camera in front of the board, so that the board fills the view.</summary>
		public void Focus(Board board)
		{
			this.focusedBoard = board;
			this.RepositionCamera();
			this.OnFocusedChanged(board);
		}

		public void UnFocus()
		{
			this.focusedBoard = null;
			this.RepositionCamera();
			this.OnFocusedChanged(null);
		}

		private void OnFocusedChanged(Board board)
		{
			if (this.FocusedChanged != null)
				this.FocusedChanged(this, new BoardEventArgs { Board = board });
		}

		/// <summary>Moves every board to its place in the formation.</summary>
		public void Reposition()
		{
			if (this.repositionSuspended)
				return;
			int count = this.boards.Count;
			for (int i = 0; i < count; i++)
			{
				Vector3 position, angles;
				this.Place(((i + this.rotation) % count + count) % count, count, out position, out angles);
				this.Move(this.boards[i], position, angles);
			}
			if (this.Focused)
				this.RepositionCamera();
			this.showroom.UpdateScene();
		}

		/// <summary>Moves the camera in front of the focused board, or back to the view of the formation.</summary>
		public void RepositionCamera()
		{
			if (this.Timeline == null)
				return;
			Camera camera = this.showroom.CurrentCamera;
			Vector3 position = new Vector3(0, 0, 10) + this.cameraOffsets[(int)this.formation], target = new Vector3();
			if (this.Focused)
			{
				// Aims at the board's place in the formation, where a queued move takes it.
				int count = this.boards.Count;
				Vector3 angles, scale = this.focusedBoard.Scale;
				this.Place(((this.boards.IndexOf(this.focusedBoard) + this.rotation) % count + count) % count, count, out target, out angles);
				Matrix world = Matrix.Scaling(scale.X, scale.Y, scale.Z) * Matrix.RotationYawPitchRoll(angles.Y, angles.X, angles.Z) * Matrix.Translation(target.X, target.Y, target.Z);
				float distance = Math.Max(this.BoardHeight, this.BoardWidth / camera.AspectRatio) / 2f / (float)Math.Tan(camera.Fov / 2f);
				Vector4 eye = Vector3.Transform(new Vector3(0, 0, distance), world);
				position = new Vector3(eye.X, eye.Y, eye.Z);
			}
			this.Move(camera.PositionItem, position, new Vector3());
			this.Move(camera.TargetItem, target, new Vector3());
		}

		// The place of the board in the given slot; slot 0 is the front board at the origin.
		private void Place(int slot, int count, out Vector3 position, out Vector3 angles)
		{
			float angle = (float)(2 * Math.PI * slot / count);
			float radius = count < 2 ? 0f : 1.2f * this.BoardWidth * count / (float)(2 * Math.PI);
			float sin = (float)Math.Sin(angle), cos = (float)Math.Cos(angle);
			position = new Vector3(radius * sin, 0, radius * (cos - 1));
			angles = new Vector3(0, angle, 0);
			switch (this.formation)
			{
				case FormationTypes.Colosseum:
					angles.X = -0.3f;
					break;
				case FormationTypes.Carousel:
					position = new Vector3(1.5f * radius * sin, -this.BoardHeight / 2, 1.5f * radius * (cos - 1));
					break;
				case FormationTypes.HorizontalWheel:
					angles = new Vector3();
					break;
				case FormationTypes.VerticalWheel:
					radius = count < 2 ? 0f : 1.2f * this.BoardHeight * count / (float)(2 * Math.PI);
					position = new Vector3(0, radius * sin, radius * (cos - 1));
					angles = new Vector3(-angle, 0, 0);
					break;
				case FormationTypes.Discs:
					position = new Vector3(0, 0, -slot * this.BoardHeight / 2);
					angles = new Vector3();
					break;
			}
		}

		// Moves the item at once while animation is suspended, otherwise over AnimationDuration frames.
		private void Move(Item item, Vector3 position, Vector3 angles)
		{
			if (this.AnimationSuspended)
			{
				item.Position = position;
				item.Rotation = angles;
				item.SetWorldMatrix();
				return;
			}
			Timeline timeline = this.Timeline;
			AnimationTimer start = new AnimationTimer(timeline.AnimationTime);
			AnimationTimer end = new AnimationTimer(timeline.AnimationTime + this.AnimationDuration);
			AnimationVertex target = new AnimationVertex(item, new AnimationVertex.TransformState(position, angles, item.Scale, item.Alpha));
			start.Vertices.Enqueue(new AnimationVertex(item, new AnimationVertex.TransformState(item.Position, item.Rotation, item.Scale, item.Alpha), target));
			end.Vertices.Enqueue(target);
			timeline.Timers.Enqueue(start);
			timeline.Timers.Enqueue(end);
			this.showroom.UpdateScene();
		}

		public IEnumerator<Board> GetEnumerator()
		{
			return this.boards.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		/// <summary>Releases the thumbnails of every board.</summary>
		public void Dispose()
		{
			foreach (Board board in this.boards)
				foreach (Thumbnail thumbnail in board.Thumbnails)
					thumbnail.Dispose();
		}

		public enum FormationTypes
		{
			Cylinder,
			Colosseum,
			Discs,
			VerticalWheel,
			HorizontalWheel,
			Carousel
		}

		public enum FocusTypes
		{
			ClickToFocus,
			FocusWithMouseover,
			Camera,
			NoCamera
		}

		/// <summary>Orders the boards for drawing.</summary>
		public class LayoutEngine
		{
			private readonly BoardCollection boards;

			internal LayoutEngine(BoardCollection boards)
			{
				this.boards = boards;
			}

			/// <summary>Whether the formation can lay out the boards; it can with any number.</summary>
			public bool CanLayout { get { return true; } }

			/// <summary>Whether the boards stand on a ring, so that turning passes from the last board to the first.</summary>
			public bool Circular { get { return this.boards.formation != FormationTypes.Discs; } }

			/// <summary>The board drawn in the given turn: the farthest from the camera first.</summary>
			public int GetIndex(int index)
			{
				Vector3 eye = this.boards.showroom.CurrentCamera.Position;
				List<Board> order = new List<Board>(this.boards.boards);
				order.Sort(delegate(Board x, Board y) { return Distance(y, eye).CompareTo(Distance(x, eye)); });
				return this.boards.IndexOf(order[index]);
			}

			private static float Distance(Board board, Vector3 eye)
			{
				Vector3 d = board.Position - eye;
				return Vector3.Dot(d, d);
			}
		}
	}
}
