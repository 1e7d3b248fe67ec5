using System;
using System.Collections;
using System.Collections.Generic;
using SlimDX;
using SlimDX.Direct3D9;
using AnimationTimer = te8QyFeKNIw5gsEZjO.cO6JbOnOuoQIwtx4SM;
using AnimationVertex = Ym5vHgOIBRVP0nBpJO.c;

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
		private int rotation;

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
		public SZtMR20BEwcdGof0ll.wLrdhV7dF3CyvgDxX9 BoardsPlane
		{
			get { return this.showroom.Scene == null ? null : this.showroom.Scene.Jo9VFKBgs(); }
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

		public int Count { get { return this.boards.Count; } }

		public Board this[int index] { get { return this.boards[index]; } }

		public bool Focused { get { return this.focusedBoard != null; } }

		public Board FocusedBoard { get { return this.focusedBoard; } }

		internal bool AnimationSuspended { get { return this.animationSuspended || this.BoardsPlane == null; } }

		public int IndexOf(Board board)
		{
			return this.boards.IndexOf(board);
		}

		/// <summary>Adds a board to the formation and to the scene.</summary>
		public void Add(Board board)
		{
			this.boards.Add(board);
			if (this.BoardsPlane != null)
				this.BoardsPlane.pJO4PXaUk.Add(board);
			this.Reposition();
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
		}

		public void UnFocus()
		{
			this.focusedBoard = null;
			this.RepositionCamera();
		}

		/// <summary>Moves every board to its place in the formation.</summary>
		public void Reposition()
		{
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
			if (this.BoardsPlane == null)
				return;
			Camera camera = this.showroom.CurrentCamera;
			Vector3 position = new Vector3(0, 0, 10), target = new Vector3();
			if (this.Focused)
			{
				float distance = Math.Max(this.BoardHeight, this.BoardWidth / camera.AspectRatio) / 2f / (float)Math.Tan(camera.Fov / 2f);
				Vector4 eye = Vector3.Transform(new Vector3(0, 0, distance), this.focusedBoard.WorldMatrix);
				position = new Vector3(eye.X, eye.Y, eye.Z);
				target = this.focusedBoard.Position;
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
			SZtMR20BEwcdGof0ll.wLrdhV7dF3CyvgDxX9 timeline = this.BoardsPlane;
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

		/// <summary>Orders the boards for drawing.</summary>
		public class LayoutEngine
		{
			private readonly BoardCollection boards;

			internal LayoutEngine(BoardCollection boards)
			{
				this.boards = boards;
			}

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
