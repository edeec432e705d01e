using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing;
using System.ComponentModel;

using Bridevan.Biblioteca.DatabaseLib.Util;

using TalnoZa.TextBox;

namespace TalnoZa.ListView
{
  /// <summary>
  /// Cells become editable by putting an editor control (ComboBoxItem, TextBoxItem or
  /// NumericUpDownItem) in a sub-item's Tag. A double-click then moves that editor over the cell
  /// and shows it.
  /// </summary>
  public class DataListViewEx: DataListView
  {
    // Delegates
    public delegate void ChangeComboItemDelegate(ListViewItem item, ComboBoxItem comboItem);
    public delegate void ChangeItemDelegate(ListViewItem item, ListViewItem.ListViewSubItem subItem);

    // Events
    public event ChangeComboItemDelegate OnChangeComboItem;
    public event ChangeItemDelegate OnChangeItem;

    //Definies the structure of data type mensages
    private const int WM_HSCROLL = 276;
    private const int WM_VSCROLL = 277;

    private System.ComponentModel.IContainer components;
    
    /// <summary>
    /// The constructor must do what every other ListView constructor should do
    /// and that is set FullRowSelect to true.  It also passes any parameters to
    /// the base class constructor.
    /// </summary>
    public DataListViewEx()
      : base()
    {
      this.InitializeComponent();
      // With FullRowSelect, GetItemAt in OnMouseDoubleClick also finds the row when the click
      // lands in a column other than the first.
      this.FullRowSelect = true;
    }

    
    /// <summary>
    /// This override captures the scrolling events so the currently selected item
    /// doesn't keep focus
    /// </summary>
    /// <param name="msg"></param>
    protected override void WndProc(ref Message msg)
    {
      // Moving focus back to the list takes it away from an open editor, which then hides itself.
      // An editor left open would stay at the old cell position while the rows scroll.
      if (msg.Msg == WM_VSCROLL || msg.Msg == WM_HSCROLL)
      {
        this.Focus();
      }

      base.WndProc(ref msg);
    }

    
    /// <summary>
    /// This method removes a specified item from the list.  If these strongly typed ListView
    /// are hosting objects that implement IDisposable, we also make sure of the disposing of
    /// that object here.
    /// </summary>
    /// <param name="item"></param>
    public void RemoveItem(ListViewItem item)
    {
      // Make sure we dispose
      foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
      {
        // Editors live in the Tag and are controls, so disposing them here also takes them out of
        // the list's Controls.
        if (subItem.Tag is IDisposable)
        {
          ((IDisposable)subItem.Tag).Dispose();
        }
      }

      //Remove the item from the list
      this.Items.Remove(item);
    }


    /// <summary>
    /// Evento utilizado para quando o usuario clica para editar as celulas do listview.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
      base.OnMouseDoubleClick(e);

      ListViewItem item = this.GetItemAt(e.X, e.Y);

      if (this.Columns.Count == 0) return;

      // Walks the column widths until it reaches the click position. For example, with widths 100,
      // 80 and 120, a click at x=150 gives index 1. A click to the right of the last column
      // returns without editing.
      int index = 0; 
      int sumColumnsWidth = this.Columns[index].Width;
      int clickX = (item != null) ? e.X - item.Bounds.Left : e.X;
      while (clickX > sumColumnsWidth)
      {
        if (index + 1 >= this.Columns.Count) return;                

        sumColumnsWidth += this.Columns[++index].Width;
      }

      sumColumnsWidth -= this.Columns[index].Width;

      if (item != null)
      {
        // A row needs a sub-item for every column that can be double-clicked, or this indexer
        // throws.
        ListViewItem.ListViewSubItem subItem = item.SubItems[index];

        if (subItem.Tag is ComboBoxItem)
        {
          ComboBoxItem comboItem = subItem.Tag as ComboBoxItem;
          Rectangle rect = subItem.Bounds;                    
          // In details view the first sub-item's Bounds cover the whole row, so the width is
          // clamped to the clicked column.
          rect.Width = this.Columns[index].Width;
          comboItem.Bounds = rect;
          comboItem.Text = subItem.Text;
          comboItem.Visible = true;
          comboItem.BringToFront();
          comboItem.Focus();                    
        }

        if (subItem.Tag is TextBoxItem)
        {
          TextBoxItem textItem = subItem.Tag as TextBoxItem;
          Rectangle rect = subItem.Bounds;
          rect.Width = this.Columns[index].Width;
          // Without a border the editor blends into the cell it covers.
          textItem.BorderStyle = BorderStyle.None;
          textItem.Bounds = rect;
          textItem.Text = subItem.Text;
          textItem.Visible = true;
          textItem.BringToFront();          
          textItem.Focus();
        }

        // NumericUpDownItem derives from NumericUpDown, so it is matched here.
        if (subItem.Tag is NumericUpDown)
        {
          NumericUpDown textItem = subItem.Tag as NumericUpDown;
          Rectangle rect = subItem.Bounds;
          rect.Width = this.Columns[index].Width;
          textItem.Bounds = rect;
          // The value must lie between Minimum and Maximum, or the NumericUpDown setter throws.
          textItem.Value = DataConvert.ToDecimal(subItem.Text);
          textItem.Visible = true;
          textItem.BringToFront();
          textItem.Focus();
        }
      }
    }


    /// <summary>
    /// Evento para quando o usuario clica com o botao do mouse.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
    }


    /// <summary>
    /// This Class are compoboxes than are in table cells in the listview.
    /// </summary>
    public class ComboBoxItem : System.Windows.Forms.ComboBox
    {
      ListViewItem.ListViewSubItem _subItem;
      ListViewItem _Item;
      DataListViewEx _comboListView;

      /// <summary>
      /// Registers itself in the sub-item's Tag and adds itself to the list's Controls. It starts
      /// hidden until a double-click shows it.
      /// </summary>
      public ComboBoxItem(ListViewItem item, ListViewItem.ListViewSubItem subItem, DataListViewEx comboListView)
      {
        this._subItem = subItem;
        this._Item = item;
        this._comboListView = comboListView;        
        this._subItem.Tag = this;
        comboListView.Controls.Add(this);
        this.FormattingEnabled = true;
        this.Location = this._subItem.Bounds.Location;
        this.Name = this._subItem.Name + "ComboBoxItem";
        this.Size = this._subItem.Bounds.Size;
        this.TabIndex = 1;
        // DropDownList only allows values taken from Items.
        DropDownStyle = ComboBoxStyle.DropDownList;
        this.Visible = false;
        this.SelectedValueChanged += new EventHandler(ComboBoxItem_SelectedValueChanged);
      }

      /// <summary>
      /// The base call raises SelectedValueChanged first, so OnChangeComboItem handlers still see
      /// the old sub-item text. The combo's own Text already holds the new value.
      /// </summary>
      protected override void OnSelectedValueChanged(EventArgs e)
      {
        base.OnSelectedValueChanged(e);
        _subItem.Text = this.Text;
        this.Visible = false;
      }

      protected override void OnLeave(EventArgs e)
      {
        base.OnLeave(e);
        _subItem.Text = this.Text;
        this.Visible = false;
      }

      protected override void OnKeyPress(KeyPressEventArgs e)
      {
        base.OnKeyPress(e);
        switch (e.KeyChar)
        {
          // Escape puts the cell's current text back into the combo before hiding it.
          case (char)Keys.Escape:
            this.Text = _subItem.Text;
            this.Visible = false;
            break;
          case (char)Keys.Enter:
            this.Visible = false;
            break;          
        }
      }

      public void ComboBoxItem_SelectedValueChanged(object source, EventArgs args)
      {
        this._comboListView.ChangeComboItem(this._Item, this);                
      }

      /// <summary>
      /// Selects the first item whose ToString() equals text exactly (case-sensitive). With no
      /// match, the selection stays as it was.
      /// </summary>
      public void SelectByText(string text)
      {
        foreach (object obj in Items)
        {
          if (obj.ToString() == text)
          {
            SelectedItem = obj;
            break;
          }
        }
      }
    }


    /// <summary>
    /// This Class are textboxes than are in table cells in the listview.
    /// </summary>
    public class TextBoxItem : RegexTextBox
    {
      ListViewItem.ListViewSubItem _subItem;
      ListViewItem _Item;
      DataListViewEx _comboListView;

      public TextBoxItem(ListViewItem item, ListViewItem.ListViewSubItem subItem, DataListViewEx comboListView)
      {
        this._subItem = subItem;
        this._Item = item;
        this._comboListView = comboListView;
        this._subItem.Tag = this;
        comboListView.Controls.Add(this);        
        this.Location = this._subItem.Bounds.Location;
        this.Name = this._subItem.Name + "TextBoxItem";
        this.Size = this._subItem.Bounds.Size;
        this.TabIndex = 1;
        this.Visible = false;


        this.Validating += new System.ComponentModel.CancelEventHandler(TextBoxItem_Validating);
      }

      /// <summary>
      /// Commits on every validation, even when the text did not change, and never cancels focus
      /// movement.
      /// </summary>
      private void TextBoxItem_Validating(object sender, System.ComponentModel.CancelEventArgs e)
      {
        this.Visible = false;
        this._subItem.Text = this.Text;
        this._comboListView.ChangeItem(this._Item, this._subItem);
      }

      protected override void OnKeyDown(KeyEventArgs e)
      {
        // While hidden, the editor neither handles keys nor raises KeyDown.
        if (this.Visible == false) return;

        switch (e.KeyValue)
        {
          case 27:  //Escape
            // The original text is restored before hiding, so any later commit writes that
            // original text back.
            this.Text = _subItem.Text;
            this.Visible = false;

            // Suppressing the key press keeps Escape and Enter from reaching the native box as
            // input.
            e.SuppressKeyPress = true;
            e.Handled = true;
            break;
          case 13:  //Enter
            this.Visible = false;
            e.SuppressKeyPress = true;
            e.Handled = true;
            break;
        }
        
        base.OnKeyDown(e);
      }


      protected override void OnLostFocus(System.EventArgs e)
      {
        base.OnLostFocus(e);
        this.Visible = false;
      }
    }

    /// <summary>
    /// This Class are numeric up-down fields than are in table cells in the listview.
    /// </summary>
    public class NumericUpDownItem : NumericUpDown
    {
      ListViewItem.ListViewSubItem _subItem;
      ListViewItem _Item;
      DataListViewEx _comboListView;

      public NumericUpDownItem(ListViewItem item, ListViewItem.ListViewSubItem subItem, DataListViewEx comboListView)
      {
        this._subItem = subItem;
        this._Item = item;
        this._comboListView = comboListView;
        this._subItem.Tag = this;
        comboListView.Controls.Add(this);
        this.Location = this._subItem.Bounds.Location;
        this.Name = this._subItem.Name + "TextBoxItem";
        this.Size = this._subItem.Bounds.Size;
        this.TabIndex = 1;
        this.Visible = false;


        this.Validating += new System.ComponentModel.CancelEventHandler(TextBoxItem_Validating);
      }

      private void TextBoxItem_Validating(object sender, System.ComponentModel.CancelEventArgs e)
      {
        this.Visible = false;
        // Commits the displayed Text, not Value, to the cell.
        this._subItem.Text = this.Text;
        this._comboListView.ChangeItem(this._Item, this._subItem);
      }

      protected override void OnKeyDown(KeyEventArgs e)
      {
        if (this.Visible == false) return;

        switch (e.KeyValue)
        {
          case 27:  //Escape
            this.Text = _subItem.Text;
            this.Visible = false;

            e.SuppressKeyPress = true;
            e.Handled = true;
            break;
          case 13:  //Enter
            this.Visible = false;
            e.SuppressKeyPress = true;
            e.Handled = true;
            break;
        }

        base.OnKeyDown(e);
      }
    }

    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();

    }


    // These method  that reacts when an item is changed in an ComboBoxItem.
    public void ChangeComboItem(ListViewItem item, ComboBoxItem comboItem)
    {
      //Invoke event OnChangeComboItem if it exists.
      if (this.OnChangeComboItem != null)
        this.OnChangeComboItem(item, comboItem);
    }


    // These method  that reacts when an item is changed in an editable cell.
    public void ChangeItem(ListViewItem item, ListViewItem.ListViewSubItem subItem)
    {
      //Invoke event OnChangeItem if it exists.
      if (this.OnChangeItem != null)
        this.OnChangeItem(item, subItem);
    }
    #endregion

  }
}
