/*
 * A user control that shows Items as one row of 140x140 tiles centered in the control, paints each
 * tile through its render object, and turns mouse input into hover and click states plus
 * ItemActivate and ItemOver events. SynchronizeRender rebuilds the render and frame lists lazily,
 * and both painting and hit testing call it first. After that call, index i in Items, in the
 * render list and in the center frame's children all refer to the same item.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using Caldazo.FileServer.Client.Backup.Lib;
using Caldazo.FileServer.Client.Backup.Lib.Utils;
using Caldazo.FileServer.Client.Backup.Lib.Drawing;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.ActionMatrix
{
	class ActionMatrixControl: UserControl
	{
		private readonly List<ActionMatrixItemRender> _itemRenderList = new List<ActionMatrixItemRender>();
		private readonly List<ActionMatrixItem> _itemsList = new List<ActionMatrixItem>();
		private FrameNode _centerFrame;
		private readonly StateFlag<int?> _mouseMoveIndex = new StateFlag<int?>();
		private System.ComponentModel.IContainer components = null;

		public ActionMatrixControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);

			InitializeComponent();
			InitializeFrameNodes();
		}

		private void InitializeFrameNodes()
		{
			_centerFrame = new FrameNode(FrameFlags.AllDynamic);
			_centerFrame.IsAutoSize = true;
			// Centers the auto-sized frame; if it reports 280x140 inside a 257x174 control, the
			// location is (-11, 17), because integer division truncates toward zero.
			_centerFrame.DynamicLocation = () =>
			{
				var centerSize = _centerFrame.GetSize();
				return new Point((Width - centerSize.Width)/2, (Height - centerSize.Height)/2);
			};
		}

		[System.ComponentModel.Browsable(true)]
		public List<ActionMatrixItem> Items => _itemsList;

		public event EventHandler<ItemActivationArgs> ItemActivate;

		public event EventHandler<GenericEventArgs<ActionMatrixItem>> ItemOver;

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			var index = GetIndexOnLocation(e.Location);

			if (index != null)
			{
				// Only a press on a tile marks it clicked; the highlight lasts until OnMouseUp
				// resets every state.
				_itemRenderList[index.Value].State = ActionMatrixItemRender.ItemStates.MouseClick;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			var index = GetIndexOnLocation(e.Location);

			// Activation fires for the tile under the release point, even if the press began on
			// another tile or outside any tile.
			_itemRenderList.ForEach(x => x.State = ActionMatrixItemRender.ItemStates.None);

			if (index != null)
			{
				_itemRenderList[index.Value].State = ActionMatrixItemRender.ItemStates.MouseOver;
				ItemActivate?.Invoke(this, new ItemActivationArgs(_itemsList[index.Value]));
			}

			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			_mouseMoveIndex.Value = GetIndexOnLocation(e.Location);

			// States, cursor and ItemOver are updated only when HasChanged is true; ItemOver gets
			// a null Value when the pointer leaves all tiles.
			if (_mouseMoveIndex.HasChanged == true)
			{
				_itemRenderList.ForEach(x => x.State = ActionMatrixItemRender.ItemStates.None);
				if (_mouseMoveIndex.Value != null)
				{
					_itemRenderList[_mouseMoveIndex.Value.Value].State = ActionMatrixItemRender.ItemStates.MouseOver;
				}
				Invalidate();
				Cursor = _mouseMoveIndex.Value == null ? Cursors.Default : Cursors.Hand;

				ActionMatrixItem item = null;

				if (_mouseMoveIndex.Value != null) 
					item = _itemsList[_mouseMoveIndex.Value.Value];

				ItemOver?.Invoke(this, new GenericEventArgs<ActionMatrixItem>() { Value = item });
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			var g = e.Graphics;
			try
			{
				base.OnPaint(e);
				g.PrepareGraphics();

				SynchronizeRender();

				// Frames are laid out before the renders paint, so each tile uses positions from
				// the current control size.
				_centerFrame.ComputeLayout(true);

				_itemRenderList.ForEach(x => x.Paint(g));

			}
			catch (Exception ex)
			{
				// A failure anywhere in painting replaces the control's image with the exception
				// text in red, so it does not escape OnPaint.
				g.Clear(Color.White);
				g.DrawString(ex.ToString(), DefaultFont, Brushes.Red, ClientRectangle);
			}
		}

		private void SynchronizeRender()
		{
			var itemCount = _itemsList.Count;

			// Renders are rebuilt when the count differs or when any entry was replaced by another
			// item, so each tile paints the item a click on it activates.
			if (itemCount != _centerFrame.Items.Count || _itemRenderList.Where((x, i) => x.Item != _itemsList[i]).Any())
			{
				_centerFrame.Items.Clear();
				_itemRenderList.Clear();

				for (var i = 0; i < _itemsList.Count; i++)
				{
					var item = _itemsList[i];
					var newFrame = new FrameNode(FrameFlags.AllStatic);
					newFrame.StaticSize = new Size(140, 140);
					// Tiles sit side by side: item 2 starts at x=280 within the center frame.
					newFrame.StaticLocation = new Point(i * 140, 0);

					var render = new ActionMatrixItemRender();
					render.Item = item;
					render.Frame = newFrame;

					_centerFrame.Items.Add(newFrame);
					_itemRenderList.Add(render);
				}
			}
		}

		private int? GetIndexOnLocation(Point location)
		{
			SynchronizeRender();

			// Relies on the synchronization above, so _centerFrame.Items has one frame per item;
			// the first frame that contains the point wins.
			for (var i = 0; i < _itemsList.Count; i++)
			{
				var frame = _centerFrame.Items[i];
				var rect = frame.GetRectangle();

				if (rect.Contains(location) == true)
				{
					return i;
				}
			}

			return null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Name = "ActionMatrixControl";
			Size = new Size(257, 174);
			ResumeLayout(false);
		}
	}

	/// <summary>
	/// Mutable event payload; ItemOver sends the hovered item or null in it.
	/// </summary>
	public class GenericEventArgs<TValue> : EventArgs
	{
		private TValue _value;

		public TValue Value
		{
			get => _value;
			set => _value = value;
		}
	}
}
