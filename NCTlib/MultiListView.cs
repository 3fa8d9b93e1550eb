/*
 * The touch list of the file screens: a header bar with one key per column (a press sorts by
 * that column, dragging a key's right edge changes the column's width) and a status line
 * (folders, files, free space, or "reading" while a list is being filled), above an item area
 * that shows one row per item with its sub-items in the columns and an optional folder or file
 * icon. A tap focuses a row, a double tap activates it; dragging the rows scrolls them. The keys
 * Up, Down, PageUp, PageDown, Home and End move the focus (Enter is left to the owner).
 * Items may be added from a worker thread; the owner then calls theItemArea.RefreshItemControl
 * on the window's thread to show them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NCTlib
{
  /// <summary>
  /// A column key: shows its text (and a sort mark), raises Click when pressed; dragging its
  /// right edge changes its width.
  /// </summary>
  [DesignerCategory("Code")]
  public class VELRETORColumnHeader : Control
  {
    /// <summary>Sort mark drawn on the key.</summary>
    public enum tTextUpDown
    {
      noTextUpDown = 0,
      TextUp,
      TextDown,
    }

    private tTextUpDown fTextUpDown = tTextUpDown.noTextUpDown;
    private bool pressed;
    private int sizingStart = -1;
    private int sizingWidth;

    public VELRETORColumnHeader()
    {
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
        | ControlStyles.ResizeRedraw, true);
      SetStyle(ControlStyles.Selectable, false);
      BackColor = SystemColors.Control;
      ForeColor = SystemColors.ControlText;
    }

    public VELRETORColumnHeader(string text)
      : this()
    {
      Text = text;
    }

    /// <summary>Frame colour.</summary>
    public Color BorderColor = SystemColors.ControlDark;
    /// <summary>Background while pressed.</summary>
    public Color SelectedBackColor = SystemColors.Highlight;
    public Color SelectedForeColor = SystemColors.HighlightText;

    public tTextUpDown TextUpDown
    {
      get { return fTextUpDown; }
      set { fTextUpDown = value; Invalidate(); }
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      Graphics g = e.Graphics;
      using (Brush b = new SolidBrush(pressed ? SelectedBackColor : BackColor))
        g.FillRectangle(b, ClientRectangle);
      using (Pen p = new Pen(BorderColor))
        g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
      string t = Text;
      if (fTextUpDown == tTextUpDown.TextUp) t += " ^";
      else if (fTextUpDown == tTextUpDown.TextDown) t += " v";
      TextRenderer.DrawText(g, t, Font, new Rectangle(3, 0, Width - 6, Height), Enabled ? (pressed ? SelectedForeColor : ForeColor) : SystemColors.GrayText,
        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      if (e.X >= Width - 6)
      {
        sizingStart = Control.MousePosition.X;
        sizingWidth = Width;
        Capture = true;
      }
      else
      {
        pressed = true;
        Invalidate();
      }
      base.OnMouseDown(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      Cursor = e.X >= Width - 6 || sizingStart >= 0 ? Cursors.VSplit : Cursors.Default;
      if (sizingStart >= 0)
        Width = Math.Max(8, sizingWidth + Control.MousePosition.X - sizingStart);
      base.OnMouseMove(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      sizingStart = -1;
      Capture = false;
      if (pressed)
      {
        pressed = false;
        Invalidate();
      }
      base.OnMouseUp(e);
    }

    protected override void OnClick(EventArgs e)
    {
      if (Cursor == Cursors.VSplit) return;
      base.OnClick(e);
    }
  }

  /// <summary>One row of a MultiListView.</summary>
  public class MultiListViewItem
  {
    /// <summary>The texts of the row; entry 0 is the item's Text.</summary>
    public class SubItemCollection : IEnumerable<string>
    {
      private readonly List<string> list = new List<string>();
      private readonly MultiListViewItem item;

      internal SubItemCollection(MultiListViewItem item, string text)
      {
        this.item = item;
        list.Add(text ?? "");
      }

      public int Count { get { return list.Count; } }

      public string this[int index]
      {
        get { return list[index]; }
        set
        {
          list[index] = value ?? "";
          item.Changed();
        }
      }

      public void Add(string text)
      {
        list.Add(text ?? "");
        item.Changed();
      }

      public void Clear()
      {
        string t = list[0];
        list.Clear();
        list.Add(t);
        item.Changed();
      }

      public IEnumerator<string> GetEnumerator() { return list.GetEnumerator(); }
      IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    private readonly MultiListView listView;
    private bool fFocused;
    private bool fSelected;

    public MultiListViewItem(string text, MultiListView listView)
    {
      this.listView = listView;
      SubItems = new SubItemCollection(this, text);
    }

    public SubItemCollection SubItems { get; private set; }

    public string Text
    {
      get { return SubItems[0]; }
      set { SubItems[0] = value; }
    }

    public object Tag;

    /// <summary>The row with the focus; setting it takes the focus from the other rows.</summary>
    public bool Focused
    {
      get { return fFocused; }
      set
      {
        if (value && listView != null) listView.ClearFocus(this);
        fFocused = value;
        Changed();
      }
    }

    /// <summary>The row is marked (several rows may be).</summary>
    public bool Selected
    {
      get { return fSelected; }
      set
      {
        fSelected = value;
        Changed();
      }
    }

    /// <summary>A folder or drive: its text is in brackets.</summary>
    internal bool IsFolder
    {
      get { string t = Text; return t.Length > 1 && t[0] == '[' && t[t.Length - 1] == ']'; }
    }

    internal void Changed()
    {
      if (listView != null) listView.ItemChanged(this);
    }
  }

  [DesignerCategory("Code")]
  public class MultiListView : Control
  {
    public delegate void tItemActivate(MultiListViewItem item);
    public delegate void ButtonClickEvent(object sender, EventArgs e);

    #region collections

    public class ItemCollection : IEnumerable<MultiListViewItem>
    {
      private readonly List<MultiListViewItem> list = new List<MultiListViewItem>();
      internal readonly object Sync = new object();

      public int Count { get { lock (Sync) return list.Count; } }

      public MultiListViewItem this[int index]
      {
        get { lock (Sync) return list[index]; }
      }

      public void Add(MultiListViewItem item)
      {
        lock (Sync) list.Add(item);
      }

      public void Insert(int index, MultiListViewItem item)
      {
        lock (Sync) list.Insert(index, item);
      }

      public int IndexOf(MultiListViewItem item)
      {
        lock (Sync) return list.IndexOf(item);
      }

      public bool Contains(MultiListViewItem item)
      {
        lock (Sync) return list.Contains(item);
      }

      public void Remove(MultiListViewItem item)
      {
        lock (Sync) list.Remove(item);
      }

      public void RemoveAt(int index)
      {
        lock (Sync) list.RemoveAt(index);
      }

      public void Clear()
      {
        lock (Sync) list.Clear();
      }

      internal MultiListViewItem[] ToArray()
      {
        lock (Sync) return list.ToArray();
      }

      public IEnumerator<MultiListViewItem> GetEnumerator() { return ((IEnumerable<MultiListViewItem>)ToArray()).GetEnumerator(); }
      IEnumerator IEnumerable.GetEnumerator() { return ToArray().GetEnumerator(); }
    }

    public class ColumnCollection : IEnumerable<VELRETORColumnHeader>
    {
      private readonly MultiListView owner;

      internal ColumnCollection(MultiListView owner)
      {
        this.owner = owner;
      }

      public int Count { get { return owner.theHeaderBar.buttons.Count; } }

      public VELRETORColumnHeader this[int index] { get { return owner.theHeaderBar.buttons[index]; } }

      public VELRETORColumnHeader Add(string text)
      {
        VELRETORColumnHeader h = new VELRETORColumnHeader(text);
        h.Width = owner.theHeaderBar.buttons.Count == 0 ? 160 : 70;
        owner.theHeaderBar.Add(h);
        owner.ColumnsChanged();
        return h;
      }

      public void Clear()
      {
        owner.theHeaderBar.ClearKeys();
        owner.ColumnsChanged();
      }

      public IEnumerator<VELRETORColumnHeader> GetEnumerator() { return owner.theHeaderBar.buttons.GetEnumerator(); }
      IEnumerator IEnumerable.GetEnumerator() { return owner.theHeaderBar.buttons.GetEnumerator(); }
    }

    #endregion

    #region header bar

    [DesignerCategory("Code")]
    public class HeaderBar : Control
    {
      private readonly MultiListView owner;
      /// <summary>The column keys, left to right.</summary>
      public readonly List<VELRETORColumnHeader> buttons = new List<VELRETORColumnHeader>();

      /// <summary>Counts shown in the status line.</summary>
      public int NumberFile;
      public int NumberFolder;
      /// <summary>Number of entries being read (shown while ReadProcess).</summary>
      public int NumberMax;
      public ulong NumberOfBytesFreeAvail;
      public ulong NumberOfBytesTotal;
      public ulong NumberOfBytesTotalFree;

      private bool fReadProcess;
      /// <summary>A list is being read; the status line shows the progress.</summary>
      public bool ReadProcess
      {
        get { return fReadProcess; }
        set
        {
          fReadProcess = value;
          if (IsHandleCreated && !InvokeRequired) Invalidate();
        }
      }

      internal HeaderBar(MultiListView owner)
      {
        this.owner = owner;
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
          | ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.Selectable, false);
      }

      internal int KeyHeight { get { return owner.Font.Height + 8; } }

      internal void Add(VELRETORColumnHeader h)
      {
        h.Font = owner.Font;
        h.Click += new EventHandler(Key_Click);
        h.Resize += new EventHandler(Key_Resize);
        buttons.Add(h);
        Controls.Add(h);
        LayoutKeys();
      }

      internal void ClearKeys()
      {
        foreach (VELRETORColumnHeader h in buttons)
        {
          h.Click -= new EventHandler(Key_Click);
          h.Resize -= new EventHandler(Key_Resize);
          Controls.Remove(h);
          h.Dispose();
        }
        buttons.Clear();
      }

      private void Key_Click(object sender, EventArgs e)
      {
        owner.OnButtonClick((VELRETORColumnHeader)sender);
      }

      private bool layouting;

      private void Key_Resize(object sender, EventArgs e)
      {
        if (layouting) return;
        LayoutKeys();
        owner.ColumnsChanged();
      }

      /// <summary>Places the keys side by side; the last one takes the rest of the width.</summary>
      internal void LayoutKeys()
      {
        if (layouting) return;
        layouting = true;
        int x = 0;
        for (int i = 0; i < buttons.Count; i++)
        {
          VELRETORColumnHeader h = buttons[i];
          h.Height = KeyHeight;
          h.Top = 0;
          h.Left = x;
          h.BackColor = owner.headerBack;
          h.ForeColor = owner.headerText;
          h.BorderColor = owner.headerBorder;
          h.SelectedBackColor = owner.selectedBack;
          h.SelectedForeColor = owner.selectedText;
          x += h.Width;
        }
        layouting = false;
        Invalidate();
      }

      /// <summary>Width of column i in the item area (the last one reaches the right edge).</summary>
      internal int ColumnWidth(int i, int areaWidth)
      {
        int x = 0;
        for (int k = 0; k < i; k++) x += buttons[k].Width;
        return i == buttons.Count - 1 ? Math.Max(buttons[i].Width, areaWidth - x) : buttons[i].Width;
      }

      private static string Bytes(ulong b)
      {
        if (b >= 1UL << 30) return (b / (double)(1UL << 30)).ToString("0.0") + " GB";
        if (b >= 1UL << 20) return (b / (double)(1UL << 20)).ToString("0.0") + " MB";
        return (b / 1024.0).ToString("0") + " kB";
      }

      protected override void OnPaint(PaintEventArgs e)
      {
        Graphics g = e.Graphics;
        using (Brush back = new SolidBrush(owner.headerBack))
          g.FillRectangle(back, ClientRectangle);
        string status;
        if (fReadProcess)
          status = "... " + NumberFile + (NumberMax > 0 ? " / " + NumberMax : "");
        else
        {
          status = NumberFolder + " [DIR], " + NumberFile + " files";
          if (NumberOfBytesTotal > 0)
            status += ", " + Bytes(NumberOfBytesFreeAvail) + " free of " + Bytes(NumberOfBytesTotal);
        }
        Rectangle sr = new Rectangle(2, KeyHeight, Width - 4, Height - KeyHeight);
        TextRenderer.DrawText(g, status, owner.Font, sr, owner.headerText,
          TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        using (Pen border = new Pen(owner.headerBorder))
          g.DrawLine(border, 0, Height - 1, Width, Height - 1);
      }

      protected override void OnResize(EventArgs e)
      {
        base.OnResize(e);
        LayoutKeys();
      }
    }

    #endregion

    #region item area

    [DesignerCategory("Code")]
    public class ItemArea : Control
    {
      private readonly MultiListView owner;
      internal readonly VScrollBar scroll = new VScrollBar();
      private int topIndex;
      private bool mouseDown;
      private Point downPoint;
      private int downTop;
      private bool dragging;
      private int scrollMax;

      private bool fActive;
      /// <summary>The focused row is drawn in the selection colours (else in the inactive colour).</summary>
      public bool Active
      {
        get { return fActive; }
        set { fActive = value; Invalidate(); }
      }

      private bool fEnableIcons;
      public bool EnableIcons
      {
        get { return fEnableIcons; }
        set { fEnableIcons = value; RefreshItemControl(); }
      }

      private bool fEnableIconsBig;
      public bool EnableIconsBig
      {
        get { return fEnableIconsBig; }
        set { fEnableIconsBig = value; RefreshItemControl(); }
      }

      internal ItemArea(MultiListView owner)
      {
        this.owner = owner;
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
          | ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.Selectable, false);
        scroll.Dock = DockStyle.Right;
        scroll.Width = 24;
        scroll.TabStop = false;
        scroll.ValueChanged += new EventHandler(scroll_ValueChanged);
        Controls.Add(scroll);
      }

      internal int LineHeight
      {
        get
        {
          int h = owner.Font.Height + 6;
          if (fEnableIcons) h = Math.Max(h, fEnableIconsBig ? 36 : 22);
          return h;
        }
      }

      /// <summary>Number of whole rows the area shows.</summary>
      public int GetLineMax()
      {
        return Math.Max(1, ClientSize.Height / LineHeight);
      }

      internal int TopIndex
      {
        get { return topIndex; }
        set
        {
          int max = Math.Max(0, Math.Max(owner.Items.Count, scrollMax) - GetLineMax());
          topIndex = Math.Max(0, Math.Min(max, value));
          if (scroll.Value != topIndex && topIndex <= scroll.Maximum) scroll.Value = topIndex;
          Invalidate();
        }
      }

      private void scroll_ValueChanged(object sender, EventArgs e)
      {
        if (topIndex != scroll.Value)
        {
          topIndex = scroll.Value;
          Invalidate();
        }
      }

      /// <summary>Lets the scroll bar reach count rows while the list is still being filled.</summary>
      public void SetScrollMax(int count)
      {
        scrollMax = count;
        UpdateScroll();
        Invalidate();
      }

      private void UpdateScroll()
      {
        int count = Math.Max(owner.Items.Count, scrollMax);
        int page = GetLineMax();
        scroll.Minimum = 0;
        scroll.LargeChange = page;
        scroll.SmallChange = 1;
        scroll.Maximum = Math.Max(0, count - 1);
        scroll.Enabled = count > page;
      }

      /// <summary>Shows the items again after they changed, keeping the focused row in view.</summary>
      public void RefreshItemControl()
      {
        if (owner.IsDisposed) return;
        scrollMax = 0;
        UpdateScroll();
        owner.EnsureVisible(owner.FocusedItem);
        TopIndex = topIndex;
        Invalidate();
        owner.theHeaderBar.Invalidate();
      }

      /// <summary>Redraws one row.</summary>
      public void InvalidateItem(MultiListViewItem item)
      {
        int i = owner.Items.IndexOf(item);
        if (i < 0) return;
        Invalidate(new Rectangle(0, (i - topIndex) * LineHeight, ClientSize.Width, LineHeight));
      }

      /// <summary>Forgets a pressed mouse button (for example when a dialog took the release).</summary>
      public void ResetMouseDown()
      {
        mouseDown = false;
        dragging = false;
      }

      internal int IndexAt(int y)
      {
        int i = topIndex + y / LineHeight;
        return i < owner.Items.Count ? i : -1;
      }

      private void DrawIcon(Graphics g, Rectangle r, bool folder, Color c)
      {
        int s = Math.Min(r.Height - 4, fEnableIconsBig ? 30 : 16);
        Rectangle ic = new Rectangle(r.X + 2, r.Y + (r.Height - s) / 2, s, s);
        using (Pen p = new Pen(c))
        using (Brush b = new SolidBrush(folder ? Color.Khaki : Color.White))
        {
          if (folder)
          {
            Rectangle body = new Rectangle(ic.X, ic.Y + s / 4, s, s * 3 / 4 - 1);
            g.FillRectangle(b, body);
            g.DrawRectangle(p, body);
            g.DrawRectangle(p, ic.X, ic.Y + s / 8, s / 2, s / 8);
          }
          else
          {
            Rectangle body = new Rectangle(ic.X + s / 6, ic.Y, s * 2 / 3, s - 1);
            g.FillRectangle(b, body);
            g.DrawRectangle(p, body);
            for (int y = body.Y + s / 4; y < body.Bottom - 2; y += Math.Max(3, s / 6))
              g.DrawLine(p, body.X + 2, y, body.Right - 2, y);
          }
        }
      }

      protected override void OnPaint(PaintEventArgs e)
      {
        Graphics g = e.Graphics;
        int width = ClientSize.Width - (scroll.Visible ? scroll.Width : 0);
        using (Brush back = new SolidBrush(owner.editBack))
          g.FillRectangle(back, ClientRectangle);
        MultiListViewItem[] items = owner.Items.ToArray();
        List<VELRETORColumnHeader> cols = owner.theHeaderBar.buttons;
        int lh = LineHeight;
        int lines = ClientSize.Height / lh + 1;
        int iconWidth = fEnableIcons ? (fEnableIconsBig ? 34 : 20) : 0;
        for (int n = 0; n < lines && topIndex + n < items.Length; n++)
        {
          MultiListViewItem it = items[topIndex + n];
          Rectangle row = new Rectangle(0, n * lh, width, lh);
          Color fore = it.Selected ? owner.errorColor : owner.editText;
          if (it.Focused)
          {
            using (Brush b = new SolidBrush(fActive ? owner.selectedBack : owner.inactiveBack))
              g.FillRectangle(b, row);
            if (fActive) fore = owner.selectedText;
          }
          if (fEnableIcons) DrawIcon(g, row, it.IsFolder, fore);
          int x = 0;
          for (int c = 0; c < cols.Count; c++)
          {
            int w = owner.theHeaderBar.ColumnWidth(c, width);
            Rectangle cell = new Rectangle(x + 3, row.Y, w - 6, lh);
            if (c == 0)
            {
              cell.X += iconWidth;
              cell.Width -= iconWidth;
            }
            string t = c < it.SubItems.Count ? it.SubItems[c] : "";
            TextFormatFlags f = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis
              | TextFormatFlags.NoPrefix;
            f |= c == 2 ? TextFormatFlags.Right : TextFormatFlags.Left;
            TextRenderer.DrawText(g, t, owner.Font, cell, fore, f);
            x += w;
          }
        }
      }

      protected override void OnMouseDown(MouseEventArgs e)
      {
        owner.Focus();
        owner.OnWindowActivated();
        mouseDown = true;
        dragging = false;
        downPoint = e.Location;
        downTop = topIndex;
        int i = IndexAt(e.Y);
        if (i >= 0) owner.FocusIndex(i);
        base.OnMouseDown(e);
      }

      protected override void OnMouseMove(MouseEventArgs e)
      {
        if (mouseDown && Math.Abs(e.Y - downPoint.Y) >= LineHeight / 2)
        {
          dragging = true;
          TopIndex = downTop - (e.Y - downPoint.Y) / LineHeight;
          owner.OnMouseDrag();
        }
        base.OnMouseMove(e);
      }

      protected override void OnMouseUp(MouseEventArgs e)
      {
        bool click = mouseDown && !dragging;
        mouseDown = false;
        dragging = false;
        base.OnMouseUp(e);
        if (click) owner.OnItemClick();
      }

      protected override void OnDoubleClick(EventArgs e)
      {
        base.OnDoubleClick(e);
        owner.OnItemDoubleClick();
      }

      protected override void OnResize(EventArgs e)
      {
        base.OnResize(e);
        UpdateScroll();
        TopIndex = topIndex;
      }
    }

    #endregion

    public readonly HeaderBar theHeaderBar;
    public readonly ItemArea theItemArea;
    public readonly ItemCollection Items = new ItemCollection();
    public readonly ColumnCollection Columns;

    /// <summary>Text of the entry that leads one folder up.</summary>
    public readonly string UpFolderText;

    internal Color selectedText = SystemColors.HighlightText;
    internal Color selectedBack = SystemColors.Highlight;
    internal Color inactiveBack = SystemColors.ControlLight;
    internal Color editText = SystemColors.WindowText;
    internal Color editBack = SystemColors.Window;
    internal Color errorColor = Color.Red;
    internal Color headerBack = SystemColors.Control;
    internal Color headerText = SystemColors.ControlText;
    internal Color headerBorder = SystemColors.ControlDark;

    /// <summary>A row is activated (double tap or Enter).</summary>
    public event tItemActivate ItemActivate;
    /// <summary>A row is double-tapped (after ItemActivate).</summary>
    public event tItemActivate ItemDoubleClick;
    /// <summary>The focus moved to another row.</summary>
    public event EventHandler ItemSelected;
    /// <summary>The list was touched (its window should become the active one).</summary>
    public event EventHandler WindowActivated;
    /// <summary>The rows are being dragged.</summary>
    public event EventHandler EventMouseDrag;
    /// <summary>A column key was pressed; the sender is the key (a VELRETORColumnHeader).</summary>
    public event ButtonClickEvent ButtonClickEventValue;

    public MultiListView(string upFolderText)
    {
      UpFolderText = upFolderText;
      SetStyle(ControlStyles.Selectable, true);
      TabStop = true;
      theHeaderBar = new HeaderBar(this);
      theItemArea = new ItemArea(this);
      Columns = new ColumnCollection(this);
      theItemArea.Dock = DockStyle.Fill;
      theHeaderBar.Dock = DockStyle.Top;
      Controls.Add(theItemArea);
      Controls.Add(theHeaderBar);
      LayoutHeader();
    }

    private void LayoutHeader()
    {
      theHeaderBar.Height = 2 * theHeaderBar.KeyHeight;
      theHeaderBar.LayoutKeys();
    }

    protected override void OnFontChanged(EventArgs e)
    {
      base.OnFontChanged(e);
      foreach (VELRETORColumnHeader h in theHeaderBar.buttons) h.Font = Font;
      LayoutHeader();
      theItemArea.RefreshItemControl();
    }

    /// <summary>Colours: selection text and back, inactive focus, item text and back, marked items, header back, text and frame.</summary>
    public void SetColors(Color selectedText, Color selectedBack, Color inactiveBack, Color editText, Color editBack,
      Color errorColor, Color headerBack, Color headerText, Color headerBorder)
    {
      this.selectedText = selectedText;
      this.selectedBack = selectedBack;
      this.inactiveBack = inactiveBack;
      this.editText = editText;
      this.editBack = editBack;
      this.errorColor = errorColor;
      this.headerBack = headerBack;
      this.headerText = headerText;
      this.headerBorder = headerBorder;
      theHeaderBar.LayoutKeys();
      theItemArea.Invalidate();
    }

    #region focus

    /// <summary>The row with the focus; null when none.</summary>
    public MultiListViewItem FocusedItem
    {
      get
      {
        foreach (MultiListViewItem i in Items.ToArray())
          if (i.Focused) return i;
        return null;
      }
      set
      {
        if (value == null) ClearFocus(null);
        else value.Focused = true;
        EnsureVisible(value);
      }
    }

    internal void ClearFocus(MultiListViewItem except)
    {
      foreach (MultiListViewItem i in Items.ToArray())
        if (i != except && i.Focused)
        {
          i.Focused = false;
        }
    }

    internal void FocusIndex(int index)
    {
      if (index < 0 || index >= Items.Count) return;
      MultiListViewItem it = Items[index];
      bool changed = !it.Focused;
      it.Focused = true;
      EnsureVisible(it);
      if (changed && ItemSelected != null) ItemSelected(this, EventArgs.Empty);
    }

    /// <summary>Moves the focus one row down.</summary>
    public void FocusedItemDown()
    {
      int i = Items.IndexOf(FocusedItem);
      FocusIndex(Math.Min(Items.Count - 1, i + 1));
    }

    /// <summary>Moves the focus one row up.</summary>
    public void FocusedItemUp()
    {
      int i = Items.IndexOf(FocusedItem);
      FocusIndex(Math.Max(0, i - 1));
    }

    internal void EnsureVisible(MultiListViewItem item)
    {
      int i = item == null ? -1 : Items.IndexOf(item);
      if (i < 0) return;
      int lines = theItemArea.GetLineMax();
      if (i < theItemArea.TopIndex) theItemArea.TopIndex = i;
      else if (i >= theItemArea.TopIndex + lines) theItemArea.TopIndex = i - lines + 1;
    }

    #endregion

    #region scrolling and extra controls

    /// <summary>Scrolls three rows per wheel notch (120).</summary>
    public void ScrollWheel(int Clicks, int Delta)
    {
      theItemArea.TopIndex = theItemArea.TopIndex - Delta * 3 / 120;
    }

    /// <summary>Removes controls laid over the rows (none are kept open between calls).</summary>
    public void RemoveExtraControls()
    {
      theItemArea.ResetMouseDown();
    }

    #endregion

    #region notifications

    internal void ColumnsChanged()
    {
      theHeaderBar.Invalidate();
      theItemArea.Invalidate();
    }

    internal void ItemChanged(MultiListViewItem item)
    {
      if (IsHandleCreated && !InvokeRequired) theItemArea.InvalidateItem(item);
    }

    internal void OnButtonClick(VELRETORColumnHeader header)
    {
      if (ButtonClickEventValue != null) ButtonClickEventValue(header, EventArgs.Empty);
    }

    internal void OnWindowActivated()
    {
      if (WindowActivated != null) WindowActivated(this, EventArgs.Empty);
    }

    internal void OnMouseDrag()
    {
      if (EventMouseDrag != null) EventMouseDrag(this, EventArgs.Empty);
    }

    internal void OnItemClick()
    {
      OnClick(EventArgs.Empty);
    }

    internal void OnItemDoubleClick()
    {
      MultiListViewItem it = FocusedItem;
      if (it == null) return;
      if (ItemActivate != null) ItemActivate(it);
      if (ItemDoubleClick != null) ItemDoubleClick(it);
    }

    protected override bool IsInputKey(Keys keyData)
    {
      switch (keyData & Keys.KeyCode)
      {
        case Keys.Up:
        case Keys.Down:
        case Keys.PageUp:
        case Keys.PageDown:
        case Keys.Home:
        case Keys.End:
          return true;
      }
      return base.IsInputKey(keyData);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      int i = Items.IndexOf(FocusedItem);
      int page = theItemArea.GetLineMax();
      switch (e.KeyCode)
      {
        case Keys.Up: FocusIndex(Math.Max(0, i - 1)); e.Handled = true; break;
        case Keys.Down: FocusIndex(Math.Min(Items.Count - 1, i + 1)); e.Handled = true; break;
        case Keys.PageUp: FocusIndex(Math.Max(0, i - page)); e.Handled = true; break;
        case Keys.PageDown: FocusIndex(Math.Min(Items.Count - 1, i + page)); e.Handled = true; break;
        case Keys.Home: FocusIndex(0); e.Handled = true; break;
        case Keys.End: FocusIndex(Items.Count - 1); e.Handled = true; break;
      }
      base.OnKeyDown(e);
    }

    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      theItemArea.Invalidate();
    }

    #endregion
  }
}
