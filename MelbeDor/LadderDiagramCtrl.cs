/*
 * Keeps a ladder diagram as a grid of ladder elements, indexed by column x and row y, and edits,
 * draws, saves and compiles it. Editing methods change the grid in place and then set Modified.
 * Most come in public do and undo pairs that take ReadOnlyInfo or TripleInfo arguments, and rows
 * removed by a line delete are kept on a stack for their undo. Open and Save read and write the
 * grid column by column, writing "NOP" for an empty cell, and the clipboard uses the same
 * per-element format plus each element's position. Compile cuts the grid into one matrix per rung,
 * turns each into PlcCommands through Tint, checks the stack balance and passes the list to
 * ConvertMnemonicToBin.
 */
namespace MelbeDor {
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;
  using System.IO;
  using System.Reflection;
  using NCTlib;
  using MelbeDor.Commands;
  using MelbeDor.Elements;
  using MelbeDor.Icons;
  using MelbeDor.Undo;
  using MelbeDor.PlcInterpreter; // ConvertMnemonicToBin

  public class LadderDiagramCtrl: SelectionControl {
    Random rnd = new Random();

    /// <summary>
    /// RefreshEdgeValues clears this list and then keeps calling RefreshEdgeValues on its first
    /// entry while it is not empty, so the loop ends only once those calls have emptied it.
    /// </summary>
    public List <MelbeDor.Elements.LadderElement> BludChanged = new List <MelbeDor.Elements.LadderElement>();
    /// <summary>
    /// When false, OnMouseDown goes straight to the base handler and a context menu popup does not
    /// set ContextMenuPoppedUp.
    /// </summary>
    public bool LadderEnabled = true;
    const int numberOfPopulation = 2;
    public const int NumOfInputs = 48;
    /// <summary>
    /// Compile reports a stack overflow as soon as the running stack sum exceeds sizeofStack - 1,
    /// which is 99.
    /// </summary>
    const int sizeofStack = 100;
    /// <summary>
    /// In selection mode, a left click on an empty cell places an EmptyElement instead of the
    /// chosen toolbar item, and the program's modified state is restored afterwards.
    /// </summary>
    bool fSelectionMode;
    public bool SelectionMode {
      get { return fSelectionMode; }
      set { fSelectionMode = value; }
    }
    public delegate void SynchroDelegate(MelbeDor.Elements.LadderElement pair);
    SynchroDelegate synchroHandler;
    public event SynchroDelegate SynchroEvent {
      add { synchroHandler = (SynchroDelegate)Delegate.Combine(synchroHandler, value); }
      remove { synchroHandler = (SynchroDelegate)Delegate.Remove(synchroHandler, value); }
    }
    /// <summary>
    /// Raises SynchroEvent with the given element; it does nothing when no handler is attached.
    /// </summary>
    public void Synchro(MelbeDor.Elements.LadderElement pair) {
      if (synchroHandler != null) synchroHandler(pair);
    }

    /// <summary>
    /// Gives access to the parent form, the file version and the custom type builder.
    /// </summary>
    PlcProgram fPlcProgram;
    /// <summary>
    /// The logical grid size that every loop here is bounded by. The backing array can have more
    /// columns than arraySizeX, because ResizeElements always allocates maxpwindow columns. The
    /// constructor starts at 100 by 3.
    /// </summary>
    int arraySizeX,
    arraySizeY;

    int fullsize { get { return arraySizeX * arraySizeY; } }

    /// <summary>
    /// ModifiedEvent is raised through Modified. GetModifiedEvent and ResetModifiedEvent let
    /// OnMouseDown read the modified flag and put it back after adding a selection placeholder.
    /// </summary>
    public delegate void TranslateEventHandler();
    public delegate bool GetModifiedEventHandler();
    public delegate void ResetModifiedEventHandler();
    TranslateEventHandler modifiedHandler;
    public event TranslateEventHandler ModifiedEvent {
      add { modifiedHandler = (TranslateEventHandler)Delegate.Combine(modifiedHandler, value); }
      remove { modifiedHandler = (TranslateEventHandler)Delegate.Remove(modifiedHandler, value); }
    }

    GetModifiedEventHandler getModifiedHandler;
    public event GetModifiedEventHandler GetModifiedEvent {
      add { getModifiedHandler = (GetModifiedEventHandler)Delegate.Combine(getModifiedHandler, value); }
      remove { getModifiedHandler = (GetModifiedEventHandler)Delegate.Remove(getModifiedHandler, value); }
    }
    ResetModifiedEventHandler resetModifiedHandler;
    public event ResetModifiedEventHandler ResetModifiedEvent {
      add { resetModifiedHandler = (ResetModifiedEventHandler)Delegate.Combine(resetModifiedHandler, value); }
      remove { resetModifiedHandler = (ResetModifiedEventHandler)Delegate.Remove(resetModifiedHandler, value); }
    }

    #region Find
    public delegate void FindRefType(string s);
    FindRefType findRefHandler;
    public event FindRefType FindRefEvent {
      add { findRefHandler = (FindRefType)Delegate.Combine(findRefHandler, value); }
      remove { findRefHandler = (FindRefType)Delegate.Remove(findRefHandler, value); }
    }

    /// <summary>
    /// Passes the search string to the FindRefEvent subscribers, if there are any.
    /// </summary>
    public void FindRef(string s) {
      if (findRefHandler != null) findRefHandler(s);
    }
    #endregion

    /// <summary>
    /// Casts the base class storage to the ladder element type; ResizeElements replaces the whole
    /// array through the setter.
    /// </summary>
    public LadderElement[,] Elements { get { return (LadderElement[,])base.Elements; } set { base.Elements = value; } }

    public int GetArraySizeX() { return arraySizeX; }
    public int GetArraySizeY() { return arraySizeY; }

    /// <summary>
    /// Deletes the element found in direction Data2 from Data1, which is the element AddNewElem
    /// placed there.
    /// </summary>
    public void UndoAddNewElem(MelbeDor.Undo.TripleInfo<MelbeDor.Elements.LadderElement, MelbeDor.Elements.LadderElement.Direction, MelbeDor.Elements.LadderElement> ti) {
      ti.Data1.GetNeighbour(ti.Data2).DeleteElement();
    }
    /// <summary>
    /// When Data1 is null, nothing is added and Modified is not raised.
    /// </summary>
    public void AddNewElem(MelbeDor.Undo.TripleInfo<MelbeDor.Elements.LadderElement, MelbeDor.Elements.LadderElement.Direction, MelbeDor.Elements.LadderElement> ti) {
      if (ti.Data1 != null) {
        ti.Data1.AddNewElem(ti.Data2, ti.Data3);
        Modified = true;
      }
    }

    /// <summary>
    /// Empties every cell inside the logical bounds. DoInit then puts a fresh root element at (0,
    /// 0) and resets scrolling.
    /// </summary>
    public void New() {
      for (int i = 0; i < arraySizeX; i++) {
        for (int j = 0; j < arraySizeY; j++) {
          var le = Elements[i,j];
          if (le != null) {
            Elements[i,j] = null;
          }
        }
      }
      DoInit();
    }

    #region Delete line
    /// <summary>
    /// PerformDeleteLine pushes each removed row from top to bottom, and UndoDeleteLine pops them
    /// bottom row first, so deletes and their undos must stay paired in last-in, first-out order.
    /// Example: deleting rows 5 and 6 pushes row 5 and then row 6; the undo pops row 6 into offset
    /// 1 and then row 5 into offset 0.
    /// </summary>
    UndoStack <LadderElement[]> DelLineStack = new UndoStack <LadderElement[]>();
    /// <summary>
    /// Opens a gap of nrOfLines rows with InsertNewLine, then refills those rows from DelLineStack
    /// and repaints from the first restored row down.
    /// </summary>
    public void UndoDeleteLine(MelbeDor.Undo.ReadOnlyInfo <int, int> par) {
      Point scroll = AutoScrollPosition;
      int insertHereY, nrOfLines;
      LadderElement[] le;
      insertHereY = par.Data1;
      nrOfLines = par.Data2;
      InsertNewLine(new MelbeDor.Undo.ReadOnlyInfo <int, int> (insertHereY, nrOfLines));
      for (int j = nrOfLines - 1; j >= 0; j--) {
        le = DelLineStack.Pop();
        // Starts at column 1, so column 0 keeps the new Right element that InsertNewLine put there
        // instead of the saved one.
        for (int i = 1; i < arraySizeX; i++) {
          Elements[i, insertHereY + j] = le[i];
        }
      }
      Modified = true;
      // Repaints from the first affected cell to the control's right and bottom edges, because
      // every row below it has moved.
      Point limit = Elements[0, insertHereY].DispPaintLocation;
      ClientArea.Invalidate(new Rectangle(limit.X, limit.Y, Size.Width - limit.X, Size.Height - limit.Y));
    }
    /// <summary>
    /// The forward line delete. It saves the removed rows for undo by passing IsUndo as false.
    /// </summary>
    public void DeleteLine(MelbeDor.Undo.ReadOnlyInfo <int, int> par) {
      Point scroll = AutoScrollPosition;

      int insertHereY, nrOfLines;
      insertHereY = par.Data1;
      nrOfLines = par.Data2;
      PerformDeleteLine(insertHereY, nrOfLines, false);
      Modified = true;
      try {
        Point limit = Elements[0, insertHereY].DispPaintLocation;
        ClientArea.Invalidate(new Rectangle(limit.X, limit.Y, Size.Width - limit.X, Size.Height - limit.Y));
      } catch {
        // When there is exception, Elements[0, insertHereY] was null.
        ClientArea.Invalidate();
      }
      return;
    }
    /// <summary>
    /// Moves every row below the removed block up by nrOfLines and empties the last nrOfLines rows.
    /// Example: with arraySizeY 10, insertHereY 3 and nrOfLines 2, rows 5 to 9 move to rows 3 to 7,
    /// and rows 8 and 9 become null. When IsUndo is true, nothing is pushed to DelLineStack.
    /// </summary>
    public void PerformDeleteLine(int insertHereY, int nrOfLines, bool IsUndo) {
      if (!IsUndo) {
        LadderElement[] le;
        for (int j = insertHereY; j < insertHereY + nrOfLines; j++) {
          le = new LadderElement[arraySizeX];
          for (int i = 0; i < arraySizeX; i++) {
            le[i] = Elements[i, j];
          }
          DelLineStack.Push(le);
        }
      }

      for (int j = insertHereY; j < arraySizeY; j++) {
        for (int i = 0; i < arraySizeX; i++) {
          if (j + nrOfLines < arraySizeY) {
            Elements[i, j] = Elements[i, j + nrOfLines];
            // An element spanning several rows fills each of those cells with the same object.
            // Only its top cell rewrites myIndex, so the element's index stays on its first row.
            if (Elements[i, j] != null && !IsSecondLineOfMultiPin(i, j)) {
              Elements[i, j].myIndex = new Point(i, j);
            }
          } else {
            Elements[i, j] = null;
          }
        }
      }
      // Focus moves to the new first cell of the row only when that cell holds an element;
      // otherwise the focus is left unchanged.
      if (Elements[0, insertHereY] != null) {
        YellowFocused = Elements[0, insertHereY];
      }
    }
    /// <summary>
    /// True when the cell holds the same object as the cell above it, meaning it continues an
    /// element from the previous row. Row 0 always gives false.
    /// </summary>
    bool IsSecondLineOfMultiPin(int x, int y) {
      if (y - 1 < 0) return false;
      if (Elements[x, y] == Elements[x, y - 1]) return true;
      return false;
    }
    #endregion

    #region Insert Line
    /// <summary>
    /// Removes lines made by InsertNewLine without pushing them to DelLineStack, so that stack only
    /// ever holds rows from real line deletes.
    /// </summary>
    public void UndoInsertLine(MelbeDor.Undo.ReadOnlyInfo <int, int> par) {
      Point scroll = AutoScrollPosition;

      int insertHereY, /*where*/
      nrOfLines;
      insertHereY = par.Data1;
      nrOfLines = par.Data2;

      PerformDeleteLine(insertHereY, nrOfLines, true);
      Modified = true;
      // With nothing in column 1 there is no paint position to start from, so the whole client
      // area is repainted.
      if (Elements[1, insertHereY] == null) {
        ClientArea.Invalidate();
        return;
      }
      Point limit = Elements[1, insertHereY].DispPaintLocation;
      ClientArea.Invalidate(new Rectangle(limit.X, limit.Y, Size.Width - limit.X, Size.Height - limit.Y));
    }

    /// <summary>
    /// Returns true when the grid must grow before shifting rows down by nrOfLines. That happens
    /// when the grid has fewer than nrOfLines rows, or when any cell in its last nrOfLines rows is
    /// occupied and would be pushed past the end. Example: arraySizeY 10 with nrOfLines 2 checks
    /// rows 8 and 9.
    /// </summary>
    bool DoResize(int nrOfLines) {
      if (arraySizeY - nrOfLines < 0) return true;
      for (int x = 0; x < arraySizeX; x++) {
        for (int y = arraySizeY - nrOfLines; y < arraySizeY; y++) {
          if (Elements[x, y] != null) return true;
        }
      }
      return false;
    }
    #endregion


    #region Full Ladder Runk Selection
    /// <summary>
    /// The set of elements visited by SelectFullLadderRunk. Because Contains stops the recursion,
    /// it must be cleared before starting a new rung selection.
    /// </summary>
    public List <MelbeDor.Elements.LadderElement> RunkList = new List <MelbeDor.Elements.LadderElement>();
    /// <summary>
    /// Walks depth first through every element linked by an enabled neighbour flag, skipping the
    /// direction it came from. The neighbour cell is read straight from Elements and recursed into,
    /// so an enabled link has to lead to an existing element.
    /// </summary>
    public void SelectFullLadderRunk(MelbeDor.Elements.LadderElement Le, MelbeDor.Elements.LadderElement.Direction dir, int MinX) {
      if (RunkList.Contains(Le)) return;
      RunkList.Add(Le);

      if (dir != MelbeDor.Elements.LadderElement.Direction.Right && Le.NeighBourEnabled[(int)MelbeDor.Elements.LadderElement.Direction.Right]) {
        MelbeDor.Elements.LadderElement neigb = Elements[Le.myIndex.X + 1, Le.myIndex.Y];
        SelectFullLadderRunk(neigb, MelbeDor.Elements.LadderElement.Direction.Left, MinX);
      }
      if (dir != MelbeDor.Elements.LadderElement.Direction.Down && Le.NeighBourEnabled[(int)MelbeDor.Elements.LadderElement.Direction.Down]) {
        MelbeDor.Elements.LadderElement neigb = Elements[Le.myIndex.X, Le.myIndex.Y + 1];
        SelectFullLadderRunk(neigb, MelbeDor.Elements.LadderElement.Direction.Up, MinX);
      }
      // A step to the left is taken only from a column greater than MinX. A walk that starts at or
      // right of MinX therefore never reaches a column left of MinX.
      if (dir != MelbeDor.Elements.LadderElement.Direction.Left && Le.myIndex.X > MinX && Le.NeighBourEnabled[(int)MelbeDor.Elements.LadderElement.Direction.Left]) {
        MelbeDor.Elements.LadderElement neigb = Elements[Le.myIndex.X - 1, Le.myIndex.Y];
        SelectFullLadderRunk(neigb, MelbeDor.Elements.LadderElement.Direction.Right, MinX);
      }
      if (dir != MelbeDor.Elements.LadderElement.Direction.Up && Le.NeighBourEnabled[(int)MelbeDor.Elements.LadderElement.Direction.Up]) {
        MelbeDor.Elements.LadderElement neigb = Elements[Le.myIndex.X, Le.myIndex.Y - 1];
        SelectFullLadderRunk(neigb, MelbeDor.Elements.LadderElement.Direction.Down, MinX);
      }
    }
    #endregion

    /// <summary>
    /// For each row in the range that has no element at all, adds a Vertical element in column 0
    /// through the undo-recorded AddNewElem. A negative, inverted or too large maximum becomes the
    /// last row, and a negative minimum becomes 0, so (-1, -1) scans every row.
    /// </summary>
    public void ClearEmptyPlace(int MinLineNumber, int MaxLineNumber) {
      int mX = -1;
      if (MaxLineNumber < 0 || MaxLineNumber < MinLineNumber || MaxLineNumber >= arraySizeY) MaxLineNumber = arraySizeY - 1;
      if (MinLineNumber < 0) MinLineNumber = 0;

      //oszlop kereso a ladderdiagram segédsorra
      for (int k = MinLineNumber; k <= MaxLineNumber; k++) {
        mX = -1;
        //tényleges sorok vizsgálata
        int n;
        for (n = 0;n < arraySizeX;n++) {
          // mX stays -1 only when every cell in the row is null, because the largest myIndex.X is
          // taken from any element found.
          if (Elements[n, k] != null) if (Elements[n, k].myIndex.X > mX) mX = Elements[n, k].myIndex.X;
        }
        if (mX < 0) {//ha nem volt valós elem a ladderdiagram sorban
          // The icon is built only to carry the element type; AddNewElem receives nothing but
          // tbi.Elem.
          ToolBarIcon tbi = new ToolBarIcon();
          tbi.MyImage = LadderImages.VerticalIcon;
          tbi.Elem = typeof(MelbeDor.Elements.Vertical);
          AddNewElem(
            new Point(0, k),
            tbi.Elem);
        }
      }
      Invalidate();
    }

    /// <summary>
    /// Inserts nrOfLines empty rows at PositionY. Each new row gets a Right element in column 0,
    /// and focus moves to the first one. It returns without doing anything if any cell, checked
    /// from the left up to the first empty one, continues a multi-row element from the row above.
    /// </summary>
    public void InsertNewLine(MelbeDor.Undo.ReadOnlyInfo <int, int> par) {
      Point scroll = AutoScrollPosition;

      // posítion of cursor
      int PositionY, nrOfLines;
      PositionY = par.Data1;
      nrOfLines = par.Data2;
      for (int x = 0; x < arraySizeX; x++) {
        if (Elements[x, PositionY] == null) break;
        if (IsSecondLineOfMultiPin(x, PositionY)) return;
      }
      // The grid grows by half its height plus nrOfLines. Example: 10 rows with nrOfLines 2 become
      // 10 + 5 + 2 = 17.
      if (DoResize(nrOfLines)) {
        // It needs to resize the array
        ResizeElements(arraySizeX, arraySizeY + arraySizeY / 2 + nrOfLines);
      }
      // move the lines in position PositionY down
      for (int x = 0; x < arraySizeX; x++) {
        // Rows are copied from the bottom up, so each source row is read before it is overwritten.
        // Because of that order, IsSecondLineOfMultiPin still compares against rows that have not
        // moved yet.
        for (int y = arraySizeY - nrOfLines - 1; y >= PositionY; y--) {
          Elements[x, y + nrOfLines] = Elements[x, y];
          if (Elements[x, y] != null && !IsSecondLineOfMultiPin(x, y)) {
            Elements[x, y + nrOfLines].myIndex = new Point(x, y + nrOfLines);
          }
        }
      }
      // Delete the items an the inserted line
      for (int x = 0; x < arraySizeX; x++) {
        for (int y = PositionY; y < PositionY + nrOfLines; y++) {
          Elements[x, y] = null;
        }
      }
      for (int y = PositionY; y < PositionY + nrOfLines; y++) {
        Elements[0, y] = new Elements.Right(this);
        Elements[0, y].myIndex = new Point(0, y);
      }
      YellowFocused = Elements[0, PositionY];
      Modified = true;
      Point limit = YellowFocused.DispPaintLocation;
      ClientArea.Invalidate(new Rectangle(limit.X, limit.Y, Size.Width - limit.X, Size.Height - limit.Y));
    }

    /// <summary>
    /// Setting true raises ModifiedEvent; setting false does nothing. There is no getter, so the
    /// state is read through GetModifiedEvent.
    /// </summary>
    public bool Modified {
      set {
        if (value) modifiedHandler(); /* Because its multicast delegate, can throw exception, if there is no implementation*/
      }
    }

    /// <summary>
    /// When null and selection mode is off, a left click shows error 28 and inserts nothing.
    /// </summary>
    ToolBarIcon fSelectedForInsert; //What will be inserted on click.
    public ToolBarIcon SelectedForInsert {
      get { return fSelectedForInsert; }
      set { fSelectedForInsert = value; }
    }

    /// <summary>
    /// DoInit creates it at (0, 0). Open keeps it there and reads past whatever the saved (0, 0)
    /// element stored.
    /// </summary>
    LadderElement root; //Formérly: new ground type. Now its just a first element which is newly created.
    /// <summary>
    /// Holds the stream of the last private copy. It is replaced, with the old stream closed, on
    /// every private setClipboard, and getClipBoard rewinds it so it can be pasted more than once.
    /// </summary>
    MemoryStream secretPrivateClipboard;
    /// <summary>
    /// Kopiázás clipboardba
    /// </summary>
    public LadderElement[] getClipBoard(bool usePrivate) {
      try {
        // FileVersion is set before any element data is read, so every element Open call below
        // sees this value.
        PlcProgram.FileVersion = 33;
        LadderElement[] ret = null;
        MemoryStream me;
        if (usePrivate) {
          me = secretPrivateClipboard;
          if (me == null) return null;
          me.Seek(0, SeekOrigin.Begin);
        } else {
          IDataObject retrievedData = Clipboard.GetDataObject();
          // GetData returns null when the clipboard holds no MemoryStream; the Seek then throws,
          // and the catch reports error 27.
          me = (MemoryStream)retrievedData.GetData(typeof(MemoryStream));
          me.Seek(0, SeekOrigin.Begin); // Mono hands back the same stream, read before
        }
        BinaryReader br = new BinaryReader(me);
        int all = br.ReadInt32();
        ret = new LadderElement[all];
        int e = 0;
        int g = 0;
        for (int i = 0; i < all; i++) {
          e = br.ReadInt32();
          g = br.ReadInt32();
          string name = br.ReadString();
          ret[i] = null;
          // "NOP" entries stay null in the result, so positions in the array still match the
          // copied selection.
          if (name != "NOP") {
            Assembly asmb = Assembly.GetExecutingAssembly();
            // An unknown name gives a null type. CreateLadderElement then shows error 30 and
            // throws, and this method's catch adds error 27.
            Type t = asmb.GetType(name);
            MelbeDor.Elements.LadderElement newle = CreateLadderElement(t);
            if (newle != null) {
              newle.myIndex = new Point(e, g);
              newle.Open(br);
            }
            ret[i] = newle;
          }
        }
        return ret;
      } catch {
        VELRETORMessageBox.Show((PlcForm)PlcProgram.ParentForm, "(27) " + PLC_Language.Err27);
        return null;
      }
    }
    /// <summary>
    /// Pasztázás clipboardból
    /// </summary>
    public void setClipboard(LadderElement[] value, bool usePrivate) {
      MemoryStream me = new MemoryStream();
      BinaryWriter bw = new BinaryWriter(me);
      if (usePrivate) {
        if (secretPrivateClipboard != null) secretPrivateClipboard.Close();
        secretPrivateClipboard = me;
      }
      int count = value.Length;
      bw.Write(count);
      for (int i = 0; i < count; i++) {
        if (value[i] == null || (value[i] is EmptyElement)) {
          bw.Write((int)0);
          bw.Write((int)0);
          bw.Write("NOP");
        } else {
          bw.Write(value[i].myIndex.X);
          bw.Write(value[i].myIndex.Y);
          value[i].Save(bw);
        }
      }
      if (!usePrivate) Clipboard.SetDataObject(new DataObject(me)); // Mono keeps a bare stream in no format
    }

    /// <summary>
    /// The do handler of the action built by AddNewElem(Point, Type); the element puts itself into
    /// the grid through AddMe.
    /// </summary>
    public void PerformMouseRight(LadderElement newElem) {
      Point scroll = AutoScrollPosition;
      newElem.AddMe(LadderElement.Direction.Middle);
      Modified = true;
    }
    /// <summary>
    /// The row growth step is half the current height plus one: 3 rows grow by 2, and 10 rows grow
    /// by 6.
    /// </summary>
    public int GetNewArrayYSize(int currentSize) { return currentSize / 2 + 1; }
    /// <summary>
    /// Grows the grid when the focus is on its last row, so there is always a row below it.
    /// YellowFocused must not be null.
    /// </summary>
    public void TestAndResize() {
      if (YellowFocused.myIndex.Y == arraySizeY - 1)
        ResizeElements(arraySizeX, arraySizeY + GetNewArrayYSize(arraySizeY));
    }

    const int maxpwindow = 100;
    /// <summary>
    /// Copies the part of the old grid that fits into a new array. The new array is always
    /// maxpwindow columns wide; newX only sets arraySizeX, so callers keep newX at or below
    /// maxpwindow. Rows at or beyond newY are dropped when shrinking.
    /// </summary>
    public LadderElement[,] ResizeElements(int newX, int newY) {
      LadderElement[,] newElements = new LadderElement[maxpwindow, newY];
      int minX = Math.Min(arraySizeX, maxpwindow);
      int minY = Math.Min(arraySizeY, newY);

      for (int i = 0; i < minX; i++) {
        for (int j = 0; j < minY; j++) {
          newElements[i, j] = Elements[i, j];
        }
      }
      arraySizeX = newX;
      arraySizeY = newY;
      Elements = newElements;
      return newElements;
    }

    #region Chechbox Ladderdiagram keyboard reactions
    /// <summary>
    /// The parent PlcForm gets the key first. If it handles the key, or the parent form is not a
    /// PlcForm, the control does no navigation of its own. Otherwise arrow keys move the focus
    /// inside the logical grid, and paging, Home and End scroll the view.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e) {
      try {
        PlcForm plcf = (PlcForm)PlcProgram.ParentForm;
        if (plcf.DiagramKeys(e)) {
          base.OnKeyDown(e);
          return;
        }
      } catch {
        base.OnKeyDown(e);
        return;
      }
      if (YellowFocused != null) {
        int iposX, iposY, j;
        iposX = YellowFocused.myIndex.X;
        iposY = YellowFocused.myIndex.Y;
        // j is the number of whole cell rows that fit in the client height; for example, a 400
        // pixel height with a 40 pixel bmpSize gives 10.
        j = ClientSize.Height / bmpSize;
        switch (e.KeyCode) {
        case Keys.Up:
          if (iposY > 0) iposY--;
          ChangeYellow(iposX, iposY);
          break;

        // PageUp clamps at the top instead of scrolling to a negative position.
        case Keys.PageUp:
          if (AutoScrollPosition.Y >= j)
            AutoScrollPosition = new Point(AutoScrollPosition.X, AutoScrollPosition.Y - j);
          else AutoScrollPosition = new Point(AutoScrollPosition.X, 0);
          break;
        case Keys.PageDown:
          AutoScrollPosition = new Point(AutoScrollPosition.X, AutoScrollPosition.Y + j);
          break;
        case Keys.Down:
          if (iposY < GetArraySizeY() - 1) iposY++;
          ChangeYellow(iposX, iposY);
          break;
        case Keys.Right:
          if (iposX < GetArraySizeX() - 1) iposX++;
          ChangeYellow(iposX, iposY);
          break;
        case Keys.Left:
          if (iposX > 0) iposX--;
          ChangeYellow(iposX, iposY);
          break;
        case Keys.Home:
          AutoScrollPosition = new Point(AutoScrollPosition.X, 0);
          break;
        case Keys.End:
          AutoScrollPosition = new Point(AutoScrollPosition.X, VerticalScrollBarMaxValue);
          break;
        }
      }
      base.OnKeyDown(e);
    }
    /// <summary>
    /// Focus moves only to a non-null cell. Indices outside the array are swallowed by the catch,
    /// so the key press then has no effect.
    /// </summary>
    void ChangeYellow(int x, int y) {
      try {
        if (Elements[x, y] != null)
          YellowFocused = Elements[x, y];
      } catch {};
    }
    #endregion
    #region Mouse handling
    /// <summary>
    /// Does nothing when editing is disabled or the parent form is a LadderComp. A right click only
    /// moves the focus. A left click inserts the chosen element, or a selection placeholder, into
    /// an empty cell.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e) {
      if (!LadderEnabled || PlcProgram.ParentForm is LadderComp) {
        base.OnMouseDown(e);
        return;
      }
      if (e.Button == MouseButtons.Right) {
        // The pixel position is turned into a cell index by dividing by bmpSize and adding the
        // scroll offset. Example: e.X of 130 with a bmpSize of 40 and a scroll X of 2 gives column
        // 5.
        Point clicked = new Point(e.X / bmpSize + AutoScrollPosition.X, e.Y / bmpSize + AutoScrollPosition.Y);
        if (clicked.X < arraySizeX && clicked.Y < arraySizeY && Elements[clicked.X, clicked.Y] != null)
          YellowFocused = Elements[clicked.X, clicked.Y];
      } else if (e.Button == MouseButtons.Left) {
        if (SelectedForInsert == null && !SelectionMode) {
          VELRETORMessageBox.Show((VELRETORFormBase)PlcProgram.ParentForm, "(28) " + PLC_Language.Err28);
          return;
        }
        Point index = new Point(e.X / bmpSize + AutoScrollPosition.X, e.Y / bmpSize + AutoScrollPosition.Y);
        // Columns are never added by clicking, so a click beyond arraySizeX is refused with error
        // 29.
        if (index.X >= arraySizeX) {
          VELRETORMessageBox.Show((PlcForm)PlcProgram.ParentForm, "(29) " + PLC_Language.Err29);
          base.OnMouseDown(e);
          return;
        }
        // A loop is needed because one growth step may not reach a row far below the current end.
        while (index.Y >= arraySizeY)
          ResizeElements(arraySizeX, arraySizeY + GetNewArrayYSize(arraySizeY));
        if (SelectionMode) {
          // The modified flag is read before the EmptyElement is added and reset afterwards if it
          // was clear, so a selection click alone does not mark the program as changed. An undo
          // action is still recorded.
          bool wasModified = getModifiedHandler();
          if (Elements[index.X, index.Y] == null)
            index = AddNewElem(index, typeof(EmptyElement));
          if (!wasModified) resetModifiedHandler();
        } else if (Elements[index.X, index.Y] == null || Elements[index.X, index.Y] is EmptyElement) {
          // For the custom icon, a dialog asks for a name and wires, and the custom builder makes
          // a new element type from them before it is inserted. Cancelling the dialog inserts
          // nothing.
          if (SelectedForInsert.MyImage == LadderImages.CustomIcon) {
            NewCustomBox customBox = new NewCustomBox(this);
            customBox.ShowDialog();
            if (customBox.DialogResult == DialogResult.OK) {
              System.Type newType = fPlcProgram.theCustomBuilder.CreateNewType(customBox.NameBox.Text, customBox.wireBox.Items);
              index = AddNewElem(index, newType);
              CustomIcon icon = new CustomIcon(fPlcProgram);
              icon.Name = customBox.NameBox.Text;
              icon.Elem = newType;
            }
            customBox.Dispose();
          } else {
            index = AddNewElem(index, SelectedForInsert.Elem);
          }
        }
      }
      base.OnMouseDown(e);
    }
    /// <summary>
    /// Creates the element and records it as an undoable "Insert New Item" action on the form's
    /// undo engine, with PerformMouseRight as the do handler and UndoMouseRight as the undo
    /// handler. The index is returned unchanged. Modified is raised before creation, so it is set
    /// even if CreateLadderElement throws.
    /// </summary>
    Point AddNewElem(Point index, System.Type Elem) {
      Modified = true;
      LadderElement newElem = CreateLadderElement(Elem);
      newElem.myIndex = index;
      DataBasedAction<LadderElement> action = new DataBasedAction<LadderElement>(newElem, "Insert New Item", newElem.myIndex.Y);
      action.DataBasedEvent += new DataBasedAction<LadderElement>.DataBasedDelegate(PerformMouseRight);
      action.DataBasedUndoEvent += new DataBasedAction<LadderElement>.DataBasedDelegate(UndoMouseRight);
      ((PlcForm)PlcProgram.ParentForm).theUndoEngine.DoAction(action);
      return index;
    }
    /// <summary>
    /// Deletes whatever element sits at the stored index when the undo runs, if any.
    /// </summary>
    void UndoMouseRight(LadderElement le) {
      Point scroll = AutoScrollPosition;
      if (Elements[le.myIndex.X, le.myIndex.Y] != null) {
        Elements[le.myIndex.X, le.myIndex.Y].DeleteElement();
        Modified = true;
      }
    }
    /// <summary>
    /// Puts each saved element back into the grid and updates it; null entries are skipped.
    /// </summary>
    public void UndoDelete(MelbeDor.Undo.ReadOnlyInfo <LadderElement[], LadderElement> roi) {
      Point scroll = AutoScrollPosition;
      foreach (LadderElement le in roi.Data1) {
        if (le != null) {
          le.AddToTheMatrix();
          le.Update();
        }
      }
      Modified = true;
    }
    #endregion
    #region ladderelement contextmenu handling

    /// <summary>
    /// Runs LongestCommonSequence on this diagram and the given one.
    /// </summary>
    public void Compare(LadderDiagramCtrl ldc) {
      LongestCommonSequence lcs = new LongestCommonSequence(this, ldc);
      lcs.Compare();
    }
    /// <summary>
    /// The node's Tag holds the element's row, so a selection in the tree can be mapped back to a
    /// row.
    /// </summary>
    void AddReviewNode(TreeNode tn, MelbeDor.Elements.LadderElement le) {
      TreeNode node = new TreeNode(le.Comment);
      node.Tag = le.myIndex.Y;
      tn.Nodes.Add(node);
    }
    /// <summary>
    /// Scans the whole backing array row by row and lists JMP, JME, SBS, SBN and Section elements
    /// under five group nodes, in the order found. All five groups are added even when empty. An
    /// element that spans several rows is listed once for each row it fills.
    /// </summary>
    public void Review(TreeView reviewBox, string tabTitle) {
      TreeNode result = new TreeNode(tabTitle);
      TreeNode tnJmp = new TreeNode("JMP");
      TreeNode tnJme = new TreeNode("JME");
      TreeNode tnSbs = new TreeNode("SBS");
      TreeNode tnSbn = new TreeNode("SBN");
      TreeNode tnSec = new TreeNode("SEC");
      int ax = Elements.GetLength(0), ay = Elements.GetLength(1);
      for (int y = 0; y < ay; y++)
        for (int x = 0; x < ax; x++) {
          MelbeDor.Elements.LadderElement le = Elements[x, y];
          if (le == null) continue;
          if (le is Elements.Jmp) AddReviewNode(tnJmp, le);
          if (le is Elements.Jme) AddReviewNode(tnJme, le);
          if (le is Elements.SBS) AddReviewNode(tnSbs, le);
          if (le is Elements.SBN) AddReviewNode(tnSbn, le);
          if (le is Elements.Section) AddReviewNode(tnSec, le);
        }
      result.Nodes.Add(tnJmp);
      result.Nodes.Add(tnJme);
      result.Nodes.Add(tnSbs);
      result.Nodes.Add(tnSbn);
      result.Nodes.Add(tnSec);
      reviewBox.Nodes.Add(result);
    }

    public PlcProgram PlcProgram { get { return fPlcProgram; } set { fPlcProgram = value; } }

    /// <summary>
    /// Swaps a Set element for a Reset element or the other way round, keeping its up and down
    /// links, index, name and comment. Any other element type is left untouched.
    /// </summary>
    public void DoSetResetConversion(MelbeDor.Undo.ReadOnlyInfo <int, int> roi) {
      int x, y;
      x = roi.Data1;
      y = roi.Data2;
      var previous = Elements[x, y];
      if (!(previous is Elements.Set || previous is Elements.Reset)) return;

      if (previous is Elements.Set)
        Elements[x, y] = new Elements.Reset(this);
      else if (previous is Elements.Reset)
        Elements[x, y] = new Elements.Set(this);

      Elements[x, y].PerformDoInvertUpLink(previous.NeighBourEnabled[(int)LadderElement.Direction.Up]);
      Elements[x, y].PerformDoInvertDownLink(previous.NeighBourEnabled[(int)LadderElement.Direction.Down]);
      Elements[x, y].myIndex = new Point(previous.myIndex.X, previous.myIndex.Y);
      ((MelbeDor.Elements.LadderElementNamed)Elements[x, y]).NakedName = ((MelbeDor.Elements.LadderElementNamed)previous).NakedName.Clone(GetIoPorts);
      ((MelbeDor.Elements.RightHandElement)Elements[x, y]).Comment = ((MelbeDor.Elements.RightHandElement)previous).Comment;
      YellowFocused = Elements[x, y];
      Elements[x, y].Update();
      Modified = true;
    }
    /// <summary>
    /// Swaps an Opened contact for a Closed one or the other way round, keeping its links, index
    /// and name. Elements that are not Relay are left untouched. A Relay that is neither Opened nor
    /// Closed stays the same object and has its own values reapplied.
    /// </summary>
    public void DoInvertCondition(MelbeDor.Undo.ReadOnlyInfo <int, int> roi) {
      int x, y;
      x = roi.Data1;
      y = roi.Data2;
      var previous = Elements[x, y];
      if (!(previous is Elements.Relay)) return;

      if (previous is Elements.Opened)
        Elements[x, y] = new Elements.Closed(this);
      else if (previous is Elements.Closed)
        Elements[x, y] = new Elements.Opened(this);

      Elements[x, y].myIndex = new Point(previous.myIndex.X, previous.myIndex.Y);
      Elements[x, y].PerformDoInvertUpLink(previous.NeighBourEnabled[(int)LadderElement.Direction.Up]);
      Elements[x, y].PerformDoInvertDownLink(previous.NeighBourEnabled[(int)LadderElement.Direction.Down]);
      ((MelbeDor.Elements.LadderElementNamed)Elements[x, y]).NakedName = ((MelbeDor.Elements.LadderElementNamed)previous).NakedName.Clone(GetIoPorts); ;

      YellowFocused = Elements[x, y];
      Elements[x, y].Update();
      Modified = true;
    }
    #endregion
    #region Right mouse button: ladderelement etc
    /// <summary>
    /// The menu items whose text is "-" are drawn by WinForms as separators.
    /// </summary>
    ContextMenu DefaultContextMenu = new ContextMenu();
    MenuItem miCut = new MenuItem();
    MenuItem miCopy = new MenuItem();
    MenuItem miPaste = new MenuItem();
    MenuItem miDelete = new MenuItem();
    MenuItem miDeleteLines = new MenuItem();
    MenuItem miCreateLinesAndPaste = new MenuItem();
    MenuItem miInsertLine = new MenuItem();
    MenuItem miInsertColumn = new MenuItem();
    MenuItem miInvertCondition = new MenuItem();
    MenuItem miInvertOutput = new MenuItem();
    MenuItem miSetReset = new MenuItem();
    MenuItem miFirstLine = new MenuItem();
    MenuItem miSecondLine = new MenuItem();
    MenuItem miThirdLine = new MenuItem();

    /// <summary>
    /// Hooks up the menu handlers and texts, builds the context menu, starts with a 100 by 3 grid
    /// and places the root element through DoInit.
    /// </summary>
    public LadderDiagramCtrl() {
      this.miCut.Click += new EventHandler(this.miCut_Click);
      this.miCopy.Click += new EventHandler(this.miCopy_Click);
      this.miPaste.Click += new EventHandler(this.miPaste_Click);
      this.miDelete.Click += new EventHandler(this.miDelete_Click);
      this.miDeleteLines.Click += new EventHandler(this.miDeleteLines_Click);
      this.miCreateLinesAndPaste.Click += new EventHandler(this.miCreateLinesAndPaste_Click);
      this.miInsertLine.Click += new EventHandler(this.miInsertLine_Click);
      this.miInsertColumn.Click += new EventHandler(this.miInsertColumn_Click);
      this.miInvertCondition.Click += new EventHandler(this.miInvertCondition_Click);
      this.miSetReset.Click += new EventHandler(this.miSetReset_Click);
      this.miCut.Text = PLC_Language.miCutText;
      this.miCopy.Text = PLC_Language.miCopyText;
      this.miPaste.Text = PLC_Language.miPasteText;
      this.miDelete.Text = PLC_Language.miDeleteText;
      this.miDeleteLines.Text = PLC_Language.miDeleteLinesText;
      this.miCreateLinesAndPaste.Text = PLC_Language.miCreateLinesAndPasteText;
      this.miInsertLine.Text = PLC_Language.miInsertLineText;
      this.miInsertColumn.Text = PLC_Language.miInsertColumnText;
      this.miInvertCondition.Text = PLC_Language.miInvertConditionText;
      this.miInvertOutput.Text = PLC_Language.miInvertOutputText;
      this.miSetReset.Text = "Set <> Reset";
      this.miFirstLine.Text = "-";
      this.miSecondLine.Text = "-";
      this.miThirdLine.Text = "-";
      this.DefaultContextMenu.MenuItems.Add(this.miCut);
      this.DefaultContextMenu.MenuItems.Add(this.miCopy);
      this.DefaultContextMenu.MenuItems.Add(this.miPaste);
      this.DefaultContextMenu.MenuItems.Add(this.miFirstLine);
      this.DefaultContextMenu.MenuItems.Add(this.miDelete);
      this.DefaultContextMenu.MenuItems.Add(this.miDeleteLines);
      this.DefaultContextMenu.MenuItems.Add(this.miSecondLine);
      this.DefaultContextMenu.MenuItems.Add(this.miCreateLinesAndPaste);
      this.DefaultContextMenu.MenuItems.Add(this.miInsertLine);
      this.DefaultContextMenu.MenuItems.Add(this.miInsertColumn);
      this.DefaultContextMenu.MenuItems.Add(this.miThirdLine);
      this.DefaultContextMenu.MenuItems.Add(this.miInvertCondition);
      this.DefaultContextMenu.MenuItems.Add(this.miSetReset);

      this.ContextMenu = this.DefaultContextMenu;
      this.ContextMenu.Popup += new EventHandler(this.ContextMenu_Popup);
      arraySizeX = 100;
      arraySizeY = 3;
      Elements = new LadderElement[arraySizeX, arraySizeY];

      AutoScroll = true;
      DoInit();
    }
    /// <summary>
    /// ContextMenuPoppedUp is set only while editing is enabled; every menu click handler clears it
    /// again.
    /// </summary>
    private void ContextMenu_Popup(object sender, EventArgs e) {
      if (LadderEnabled) ContextMenuPoppedUp = true;
    }

    void miSetReset_Click(object sender, EventArgs e) {
      ParentForm.SetResetConv_Command();
      ContextMenuPoppedUp = false;
    }

    /// <summary>
    /// Copies the selection to the system clipboard and then deletes it, passing true as the shift
    /// flag.
    /// </summary>
    void miCut_Click(object sender, EventArgs e) {
      Copy(false);
      bool isShift = true;
      ParentForm.DelButton_Command(isShift);
      ContextMenuPoppedUp = false;
    }
    void miInvertCondition_Click(object sender, EventArgs e) {
      ParentForm.miInvertCondition_Command();
      ContextMenuPoppedUp = false;
    }
    void miInsertColumn_Click(object sender, EventArgs e) {
      ParentForm.miInsertColumn_Command();
      ContextMenuPoppedUp = false;
    }
    void miInsertLine_Click(object sender, EventArgs e) {
      ParentForm.NewLineButton_Command();
      ContextMenuPoppedUp = false;
    }
    void miCreateLinesAndPaste_Click(object sender, EventArgs e) {
      ParentForm.miCreateLinesAndPaste_Command();
      ContextMenuPoppedUp = false;
    }
    void miDeleteLines_Click(object sender, EventArgs e) {
      ParentForm.miDeleteSelectedLines_Command();
      ContextMenuPoppedUp = false;
    }
    void miDelete_Click(object sender, EventArgs e) {
      bool isShift = false;
      ParentForm.DelButton_Command(isShift);
      ContextMenuPoppedUp = false;
    }
    /// <summary>
    /// Walks up the parent chain until it finds a PlcForm. The control must sit somewhere under a
    /// PlcForm; otherwise c becomes null and c.Parent throws.
    /// </summary>
    public PlcForm ParentForm {
      get {
        Control c = Parent;
        while (!(c is PlcForm)) c = c.Parent;
        return (PlcForm)c;
      }
    }
    void miPaste_Click(object sender, EventArgs e) {
      ParentForm.PasteButton_Command();
      ContextMenuPoppedUp = false;
    }

    void miCopy_Click(object sender, EventArgs e) {
      Copy(false);
      ContextMenuPoppedUp = false;
    }
    #endregion
    #region Initialize
    /// <summary>
    /// Places a new Right element at (0, 0), focuses it and scrolls to the top. Both the
    /// constructor and New depend on this.
    /// </summary>
    void DoInit() {
      root = new Elements.Right(this);
      YellowFocused = root;
      root.myIndex = new Point(0, 0);
      Elements[root.myIndex.X, root.myIndex.Y] = root;
      AutoScrollPosition = new Point(0, 0);
    }
    /// <summary>
    /// Reads one entry of PLCStates.PlcMemory; it is passed as the lookup to NakedName.Clone.
    /// </summary>
    public int GetIoPorts(int o) {
      return AlnoTo.PLC.PLCStates.PlcMemory[o];
    }
    #endregion
    #region mouse up location calc
    /// <summary>
    /// The smallest X and the smallest Y are taken separately, so the corner may not match any
    /// selected item. It returns (-1, -1) when nothing is selected.
    /// </summary>
    public System.Drawing.Point LeftUp {
      get {
        if (SelectedItems.Count == 0) {
          return new System.Drawing.Point(-1, -1);
        }
        int minX = int.MaxValue;
        int minY = int.MaxValue;
        foreach (SelectionControlItem sci in SelectedItems) {
          if (sci.myIndex.X < minX) minX = sci.myIndex.X;
          if (sci.myIndex.Y < minY) minY = sci.myIndex.Y;
        }
        return new System.Drawing.Point(minX, minY);
      }
    }
    /// <summary>
    /// Same as LeftUp, but with the largest X and Y; it also returns (-1, -1) for an empty
    /// selection.
    /// </summary>
    public System.Drawing.Point RightDown {
      get {
        if (SelectedItems.Count == 0) {
          return new System.Drawing.Point(-1, -1);
        }
        int maxX = int.MinValue;
        int maxY = int.MinValue;
        foreach (SelectionControlItem sci in SelectedItems) {
          if (sci.myIndex.X > maxX) maxX = sci.myIndex.X;
          if (sci.myIndex.Y > maxY) maxY = sci.myIndex.Y;
        }
        return new System.Drawing.Point(maxX, maxY);
      }
    }

    #endregion
    #region Delete, copy and paste
    /// <summary>
    /// Searches left along the row of LeftUp for the nearest element. If none is found, x ends at 0
    /// and the search goes up column x. It returns null when both searches fail, including for an
    /// empty selection, where LeftUp is (-1, -1) and neither loop runs.
    /// </summary>
    public LadderElement PrepareLast() {
      LadderElement last = null;
      int x, y;
      x = LeftUp.X;
      y = LeftUp.Y;
      while (last == null && x > 0) {
        x--;
        last = Elements[x, y];
      }
      while (last == null && y > 0) {
        y--;
        last = Elements[x, y];
      }
      return last;
    }
    /// <summary>
    /// Takes a snapshot of the selection into an array, so later changes to the selection do not
    /// affect the delete.
    /// </summary>
    public LadderElement[] PrepareDelete() {
      LadderElement[] toDelete = new LadderElement[SelectedItems.Count];
      for (int i = 0; i < SelectedItems.Count; i++) {
        toDelete[i] = (LadderElement)SelectedItems[i];
      }
      return toDelete;
    }
    /// <summary>
    /// Deletes each element, passing Data2 to every DeleteElement call, and then raises Modified
    /// and repaints.
    /// </summary>
    public void Delete(MelbeDor.Undo.ReadOnlyInfo <LadderElement[], LadderElement> roi) {
      Point scroll = AutoScrollPosition;
      foreach (LadderElement le in roi.Data1) {
        if (le != null) le.DeleteElement(roi.Data2);
      }
      Modified = true;
      Update();
    }
    public void Copy(bool usePrivate) {
      LadderElement[] selected = new LadderElement[SelectedItems.Count];
      for (int i = 0; i < SelectedItems.Count; i++) {
        selected[i] = (LadderElement)SelectedItems[i];
      }
      setClipboard(selected, usePrivate);
    }
    public void UndoPaste(MelbeDor.Undo.ReadOnlyInfo <LadderElement[], LadderElement> roi) {
      Point scroll = AutoScrollPosition;
      foreach (LadderElement le in roi.Data1) {
        if (le != null) le.DeleteElement(roi.Data2);
      }
      Modified = true;
      Update();
    }
    /// <summary>
    /// Clones the clipboard elements and moves them so that the first non-null one lands on where,
    /// keeping the others' offsets from it. Example: clipped elements at (3,5) and (4,7) pasted at
    /// (10,2) go to (10,2) and (11,4). Null entries are kept, and null is returned when the
    /// clipboard cannot be read.
    /// </summary>
    public LadderElement[] PreparePaste(Point where, bool usePrivate) {
      LadderElement[] clip = getClipBoard(usePrivate);
      if (clip == null) return null;
      LadderElement[] pasted = new LadderElement[clip.Length];
      int count = 0;
      int firstX = -1;
      int firstY = -1;
      for (int i = 0; i < clip.Length; i++) {
        if (clip[i] == null) {
          pasted[count++] = null;
        } else {
          LadderElement copy = (LadderElement)clip[i].Clone();
          if (firstX == -1) {
            firstX = clip[i].myIndex.X;
            firstY = clip[i].myIndex.Y;
          }
          copy.myIndex = new Point(where.X + clip[i].myIndex.X - firstX, where.Y + clip[i].myIndex.Y - firstY);
          pasted[count++] = copy;
        }
      }
      return pasted;
    }
    public void Paste(MelbeDor.Undo.ReadOnlyInfo <LadderElement[], LadderElement> roi) {
      Point scroll = AutoScrollPosition;
      foreach (LadderElement le in roi.Data1) {
        if (le != null) {
          le.AddToTheMatrix();
          le.Update();
        }
      }
      Modified = true;
    }
    #endregion
    #region Refreshing Diagram
    /// <summary>
    /// The rung of the row's column 0 element, or -1 when that cell is empty or the row is outside
    /// the array.
    /// </summary>
    int GetLnRng(int line) {
      try {
        return Elements[0, line].Rung;
      } catch { return -1; };
    }
    void SearchRung(ref int line) {
      while (line > 0 && GetLnRng(line) == GetLnRng(line - 1)) {
        line -= 1;
      }
    }
    /// <summary>
    /// The row from which edge values are recalculated. It is cached until scrolling sets
    /// RecalcStartLine again.
    /// </summary>
    int fStartLine;
    public int StartLine { get { return fStartLine; } }
    public void ClearEdgeValues() {
      RefreshEdgeValues(false);
    }
    public void RefreshEdgeValues() {
      RefreshEdgeValues(true);
    }

    bool RecalcStartLine = true;

    protected override void AfterScrollBarValueChanged() {
      RecalcStartLine = true;
      base.AfterScrollBarValueChanged();
    }

    /// <summary>
    /// Recalculates and repaints the flow values of the visible area. The code treats p1 as the
    /// first visible cell and p2 as the exclusive end. Cells are reset from column 0 and from the
    /// rung start line down. With toGreen, column 0 of the start line is seeded with 0 and visible
    /// flow sources with 3, and the queue of changed elements is drained. Visible cells whose value
    /// or text brush changed are then repainted. Every exception is swallowed.
    /// </summary>
    public void RefreshEdgeValues(bool toGreen) {
      #region reset edgevalues keeping icons'colors
      try {
        Point p0, p1, p2;
        ClientArea.GetItemsToOnDisplay(out p0, out p1, out p2);
        if (RecalcStartLine) {
          fStartLine = p1.Y;
          // When the first visible row has no rung, the search moves above that run of rung-less
          // rows and then to the start of the rung there, so the calculation always starts at a
          // whole rung.
          if (GetLnRng(fStartLine) == -1) {
            SearchRung(ref fStartLine);
            fStartLine -= 1;
          }
          SearchRung(ref fStartLine);
          if (fStartLine < 0) fStartLine = 0;
          RecalcStartLine = false;
        }

        // Columns left of p1.X are included because flow enters each row from column 0.
        for (int x = p2.X - 1;x >= 0;x--) {
          for (int y = p2.Y - 1; y >= fStartLine; y--) {
            if (Elements[x, y] != null) {
              // Saving the old values before the reset is what allows EdgeValueChanged to pick out
              // the cells that need repainting.
              Elements[x, y].SaveEdgeValues();
              Elements[x, y].ResetEdgeValues();
            }
          }
        }
        // Cleared after the reset and before the seeding, so that only changes made in this pass
        // are queued.
        BludChanged.Clear();

        if (toGreen) {
          try {
            Elements[0, fStartLine].SetEdgeValues(0);
            for (int x = p2.X - 1; x >= p1.X; x--) {
              for (int y = p2.Y - 1; y >= p1.Y; y--) {
                var le = Elements[x, y];
                if (le != null && le.IsFlowSource) Elements[x, y].SetEdgeValues(3);
              }
            }
          } catch {
            return;
          }
        }
        while (BludChanged.Count > 0) BludChanged[0].RefreshEdgeValues();
        for (int x = p2.X - 1; x >= p1.X; x--) {
          for (int y = p2.Y - 1; y >= p1.Y; y--) {
            var el = Elements[x, y];
            if (el != null) {
              if (el.EdgeValueChanged || el.TextBrush != el.PreviousTextBrush) {
                el.Invalidate();
              }
              // Right-hand elements always repaint their value, whether or not their edges
              // changed.
              if (el is RightHandElement) el.InvalidateValue();
            }
          }
        }

        #endregion

        Update(); //This way the page buffering problem resolved.

      } catch {
      }
    }
    #endregion

    #region Save callback
    /// <summary>
    /// First rebuilds column 0 from row 1 down: Right where column 1 has an element linked to the
    /// left, Vertical otherwise. It then writes arraySizeX, a row count, and every cell column by
    /// column, with "NOP" for empty cells. Rows after the last one with content are dropped from
    /// the file, except for a margin of four. Example: with 30 rows and content ending at row 10,
    /// 14 rows are written.
    /// </summary>
    public void Save(BinaryWriter bw) {
      for (int y = 1; y < arraySizeY; y++) {
        if (Elements[1, y] != null) {
          if (Elements[1, y].NeighBourEnabled[(int)LadderElement.Direction.Left]) {
            Elements[0, y] = new Right(this);
            Elements[0, y].myIndex = new Point(0, y);
          } else {
            Elements[0, y] = new Vertical(this);
            Elements[0, y].myIndex = new Point(0, y);
          }
        } else {
          Elements[0, y] = new Vertical(this);
          Elements[0, y].myIndex = new Point(0, y);
        }
      }
      int lastLineWithContent = -1;
      /* Remove the unnecessary last empty lines */
      for (int j = arraySizeY - 1; 1 < j && lastLineWithContent == -1; j--) {
        int i;
        for (i = 1; i < arraySizeX; i++) {
          if (Elements[i, j] != null && !(Elements[i, j] is EmptyElement)) {
            lastLineWithContent = j;
            break;
          }
        }
        // i having reached arraySizeX means the row had no content, so its column 0 element is
        // removed.
        if (lastLineWithContent == -1 && arraySizeX <= i && Elements[0, j] != null) {
          Elements[0, j] = null;
        }
      }
      bw.Write(arraySizeX);
      if (lastLineWithContent != -1) {
        lastLineWithContent += 4;
        if (arraySizeY < lastLineWithContent)
          lastLineWithContent = arraySizeY;
      } else lastLineWithContent = arraySizeY;
      bw.Write(lastLineWithContent);
      // Column-major order, the same order Open reads in.
      for (int x = 0; x < arraySizeX; x++)
        for (int y = 0; y < lastLineWithContent; y++) {
          // Only an object whose exact type is EmptyElement is written as "NOP"; subclasses are
          // saved normally.
          if (Elements[x, y] == null ||
              typeof(EmptyElement) == Elements[x, y].GetType()) {
            bw.Write("NOP");
          } else {
            Elements[x, y].Save(bw);
          }
        }
    }
    #endregion
    #region Compile
    /// <summary>
    /// Goes over the backing array cell by cell, so an element that spans rows is reset once for
    /// each of its cells.
    /// </summary>
    void ResetBeforeCompile() {
      foreach (LadderElement le in Elements) if (le != null) le.ResetBeforeCompile();
    }

    /// <summary>
    /// Returns the index of the first completely empty row, or arraySizeY when there is none. Rows
    /// after a blank row are never compiled. Example: rows 0 to 4 used and row 5 empty gives 5.
    /// </summary>
    int SearchLastLine() {
      int yEnd = arraySizeY;
      //actual length, not the reserved array size
      for (int y = 0; y < arraySizeY; y++) {
        int x;
        for (x = 0; x < arraySizeX; x++) {
          if (Elements[x, y] != null)
            break;
        }
        if (x == arraySizeX) {
          yEnd = y;
          break;
        }
      }
      return yEnd;
    }
    /// <summary>
    /// Goes through the rows in order and gives the current rung number to each right-hand element,
    /// and to each InsertDrainIfNoTail without a tail. The number goes up whenever SetRung returns
    /// true, so the result is the rung count.
    /// </summary>
    int SetRungs(int lastLine) {
      int rung = 0;
      for (int y = 0; y < lastLine; y++) {
        for (int x = 0; x < arraySizeX; x++) {
          LadderElement le = Elements[x, y];
          if (le != null && (le.IsRightHand || (le is InsertDrainIfNoTail && !le.Tail.Value)))
            if (le.SetRung(rung)) rung += 1;
        }
      }
      return rung;
    }

    /// <summary>
    /// Clears the focus, removes EmptyElement placeholders, checks errors and numbers the rungs.
    /// Each row may hold only one rung number; otherwise the compile fails with the row number. The
    /// rows are then cut into one matrix per rung, made of clones with rung-local indices.
    /// </summary>
    public LadderElement[][,] CreateRungs() {
      YellowFocused = null;
      // Writing to array cells during foreach over the array is allowed, because array enumeration
      // does not detect changes to elements.
      foreach (LadderElement le in Elements) { //Delete all the painted empty elements
        if (le != null) {
          if (le is EmptyElement) {
            Elements[le.myIndex.X, le.myIndex.Y] = null;
          } else {
            le.CheckErrors();
          }
        }
      }
      int lastLine = SearchLastLine();

      int rungCount = SetRungs(lastLine);

      for (int i = 0; i < lastLine; i++) {
        int rung = -1;
        for (int j = 0; j < arraySizeX; j++) {
          LadderElement le = Elements[j, i];
          if (le != null && le.Rung != -1)
            if (rung == -1) rung = le.Rung;
            else if (rung != le.Rung) throw new ApplicationException(PLC_Language.Err_Compile_Rung_Overlap + ": [" + i.ToString() + "]");
        }
        // A column 0 cell without a rung takes the rung found in its row, which is -1 if no cell
        // in the row had one.
        if (Elements[0, i] != null && Elements[0, i].Rung == -1)
          Elements[0, i].SetRung(rung);
      }

      //Árrayok kreálása
      LadderElement[][,] arrayArray = new LadderElement[rungCount][,];
      // Each time column 0 shows a different, non -1 rung, the rows since startLine are sized as
      // the current rung's matrix. An empty column 0 cell ends the scan. Example: rows 0 to 2 in
      // rung 0 and rows 3 to 5 in rung 1 give two 3-row matrices.
      int rungToDo = 0, startLine = 0;
      for (int i = 0; i < lastLine; i++) {
        if (Elements[0, i] == null) {
          arrayArray[rungToDo] = new LadderElement[arraySizeX, lastLine - startLine];
          break;
        } else if (Elements[0, i].Rung != rungToDo && Elements[0, i].Rung != -1) {
          arrayArray[rungToDo] = new LadderElement[arraySizeX, i - startLine];
          rungToDo = Elements[0, i].Rung;
          startLine = i;
        }
      }
      if (arrayArray.Length <= 0) throw new ApplicationException(PLC_Language.Err_Compile_NoRungs);
      // The last rung's matrix is only sized by the loop when it meets an empty column 0 cell, so
      // it is created here when the loop did not.
      if (arrayArray[arrayArray.Length - 1] == null) arrayArray[rungToDo] = new LadderElement[arraySizeX, lastLine - startLine];

      //Másolás mátrixokba
      int yIndex = 0;
      for (int rung = 0; rung < rungCount; rung++) {
        // A rung matrix's row count is its total length divided by the column count.
        int lines = arrayArray[rung].Length / arraySizeX;
        for (int line = 0; line < lines; line++) {
          for (int x = 0; x < arraySizeX; x++) {
            var le = Elements[x, yIndex];
            if (le != null) {
              // A cell that continues a multi-row element reuses the clone made for the row above,
              // so the element stays one object in the rung matrix.
              if (yIndex > 0 && Elements[x, yIndex] == Elements[x, yIndex - 1]) {
                arrayArray[rung][x, line] = arrayArray[rung][x, line - 1];
              } else {
                arrayArray[rung][x, line] = (LadderElement)Elements[x, yIndex].Clone();
                // originalIndex keeps the diagram position so that compile errors can name the
                // real row.
                arrayArray[rung][x, line].originalIndex = Elements[x, yIndex].myIndex;
                arrayArray[rung][x, line].myIndex = new Point(x, line);
                arrayArray[rung][x, line].ParentDiagramElements = arrayArray[rung];
                arrayArray[rung][x, line].AddToTheMatrix();
                arrayArray[rung][x, line].DeleteParentDiagram();
              }
            }
          }
          yIndex++;
        }
      }
      // Cuts the up link at the top of every rung and the down link at the bottom, so separate
      // rungs never connect.
      foreach (var le2 in arrayArray) {
        int lenY = le2.Length / arraySizeX;
        le2[0, 0].NeighBourEnabled[(int)LadderElement.Direction.Up] = false;
        if (le2[0, lenY - 1] != null) le2[0, lenY - 1].NeighBourEnabled[(int)LadderElement.Direction.Down] = false;
      }
      return arrayArray;
    }

    /// <summary>
    /// The predicate for RemoveAll in Compile; such commands are removed after each rung's own
    /// stack check and before the whole-program check.
    /// </summary>
    static bool IsKamu(PlcCommand p) { return p.IsKamu; }
    ConvertMnemonicToBin.PlcChannel fChannel;
    public ConvertMnemonicToBin.PlcChannel Channel { get { return fChannel; } set { fChannel = value; } }
    public delegate void ErrorDelegate(string err);
    public delegate void WaitCursorDelegate();
    ErrorDelegate compileErrorHandler;
    public event ErrorDelegate CompileError {
      add { compileErrorHandler = (ErrorDelegate)Delegate.Combine(compileErrorHandler, value); }
      remove { compileErrorHandler = (ErrorDelegate)Delegate.Remove(compileErrorHandler, value); }
    }
    WaitCursorDelegate waitCursorOnHandler, waitCursorOffHandler;
    public event WaitCursorDelegate WaitCursorOn {
      add { waitCursorOnHandler = (WaitCursorDelegate)Delegate.Combine(waitCursorOnHandler, value); }
      remove { waitCursorOnHandler = (WaitCursorDelegate)Delegate.Remove(waitCursorOnHandler, value); }
    }
    public event WaitCursorDelegate WaitCursorOff {
      add { waitCursorOffHandler = (WaitCursorDelegate)Delegate.Combine(waitCursorOffHandler, value); }
      remove { waitCursorOffHandler = (WaitCursorDelegate)Delegate.Remove(waitCursorOffHandler, value); }
    }

    public void FireWaitCursorOn() {
      if (waitCursorOnHandler != null) waitCursorOnHandler();
    }
    public void FireWaitCursorOff() {
      if (waitCursorOffHandler != null) waitCursorOffHandler();
    }
    /// <summary>
    /// Turns the wait cursor off before throwing, so Compile's error path leaves the cursor off.
    /// </summary>
    void ThrowExAndCursorOff(string mes) {
      FireWaitCursorOff();
      throw new ApplicationException(mes);
    }
    bool fCodeDialog;
    public bool CodeDialog {
      get { return fCodeDialog; }
      set { fCodeDialog = value; }
    }
    /// <summary>
    /// Resets the elements, builds the rung matrices, converts each with Tint and checks that each
    /// rung's stack deltas add up to zero. It then checks the running stack depth over the whole
    /// program and writes the binary through ConvertMnemonicToBin. An ApplicationException is
    /// reported through CompileError and gives false; other exceptions are not caught here. The
    /// progress bar goes up four times.
    /// </summary>
    public bool Compile(string fileName, ErrorBox eBx) {
      try {
        FireWaitCursorOn();
        ResetBeforeCompile();
        LadderElement[][,] lad = CreateRungs();
        List < PlcCommand > PlcCommands = new List < PlcCommand >();
        eBx.progressBar1.Value += 1;
        foreach (LadderElement[,] le in lad) {
          try {
            var put = Tint(le);
            PlcCommands.AddRange(put);
            int sum = 0;
            foreach (PlcCommand pld in put) {
              sum += pld.DeltaSp;
            }
            if (sum != 0) throw new ApplicationException(PLC_Language.Err_Compile_Stacksum);
          } catch (ApplicationException ex) {
            if (le[0, 0] == null) {
              ThrowExAndCursorOff(ex.Message);
            } else {
              // The error names the diagram row of the rung's top-left element, taken from its
              // originalIndex.
              ThrowExAndCursorOff(ex.Message + "\r\n " + PLC_Language.Err_Compile_at_rung_in_line + ": [" + le[0, 0].originalIndex.Y.ToString() + "]");
            }
          }
        }
        PlcCommands.RemoveAll(IsKamu);
        //CheckStack
        eBx.progressBar1.Value += 1;
        int stackSum = 0;
        // The running sum is the stack depth after each command; any depth above 99 fails. A sum
        // that is not zero at the end also fails.
        foreach (PlcCommand pld in PlcCommands) {
          stackSum += pld.DeltaSp;
          if (stackSum > sizeofStack - 1) {
            ThrowExAndCursorOff(PLC_Language.Err_Compile_StackOverflow);
          }
        }
        eBx.progressBar1.Value += 1;
        if (stackSum != 0) {
          ThrowExAndCursorOff(PLC_Language.Err_Compile_Stacksum);
        }
        // When CodeDialog is set, the mnemonic listing with line numbers is shown before the
        // binary conversion goes on.
        if (this.CodeDialog) {
          //Show the generated mnemonic code. To debug the compile
          CodeDialog code = new CodeDialog(this.Text);
          for (int i = 0; i < PlcCommands.Count; i++) {
            code.Code = code.Code +
                        "[Ln: " + PlcCommands[i].LineNumber.ToString() + "]  " + PlcCommands[i].Mnemonic + "\r\n";
          }
          code.ShowWindow();
          FireWaitCursorOff();
        }
        eBx.progressBar1.Value += 1;
        MelbeDor.PlcInterpreter.ConvertMnemonicToBin.DoConvertation(PlcCommands, fChannel, fileName, PlcForm.PCVersion, eBx);
        FireWaitCursorOff();
        return true;
      } catch (ApplicationException e) {
        if (compileErrorHandler != null) compileErrorHandler(e.Message);
        return false;
      }
    }

    #region New Icon: Tint
    /// <summary>
    /// The next free color number; Tint resets it to 1 for every rung.
    /// </summary>
    int fCurrentTintColor;

    /// <summary>
    /// Colors the rung matrix in two passes, where each element that takes a new color moves the
    /// counter on. It then rejects any named element whose left and right colors match as a short
    /// circuit. Finally it collects each element's edge into a LogicalSchema, adds temporary relays
    /// keyed by their left color and returns the commands from TransformAndElliminate.
    /// </summary>
    public List <PlcCommand> Tint(LadderElement[,] elemForComp) {
      fCurrentTintColor = 1;
      #region Firsttint
      foreach(LadderElement le in elemForComp) {
        if (le != null) if (le.Tint(fCurrentTintColor)) fCurrentTintColor += 1;
      }

      #endregion

      #region Last faze tint
      foreach(LadderElement le in elemForComp) {
        if (le != null) if (le.TintRest(fCurrentTintColor)) fCurrentTintColor += 1;
      }
      #endregion

      #region Check the short circuit
      foreach(LadderElement le in elemForComp) {
        if (le != null) if (le.LeftTintcolor == le.RightTintColor) {
            if (le is MelbeDor.Elements.LadderElementNamed) {
              throw new ApplicationException(PLC_Language.Err_Compile_ShortCircuit);
            }
          }
      }
      #endregion

      #region Make schema
      LogicalSchema ls = new LogicalSchema();
      int xIndex = elemForComp.GetUpperBound(0);
      int yIndex = elemForComp.GetUpperBound(1);
      for (int y = 0; y <= yIndex; y++)
        for (int x = 0; x <= xIndex; x++) {
          LadderElement runElm = elemForComp[x, y];
          if (runElm != null) {
            Edge edge = runElm.GetEdge();
            if (edge != null) {
              edge.ParentSchema = ls;
              ls.Edges.Add(edge);
            }
          }
        }
      ls.CreateIndex();
      #endregion
      #region Make Temporary Relays to the schema
      for (int y = 0;y <= yIndex;y++)
        for (int x = 0;x <= xIndex;x++) {
          LadderElement runElm = elemForComp[x, y];
          if (runElm != null) {
            TemporaryRelayArg tempRelayArg = runElm.TempRelayArg;
            if (tempRelayArg != null) ls.AddTemporaryRelay(runElm.LeftTintcolor, runElm.TempRelayArg);
          }
        }
      #endregion
      return ls.TransformAndElliminate();
    }
    #endregion
    #endregion

    #region createladdelement
    /// <summary>
    /// Creates an element of the given type, passing this control as the only constructor argument.
    /// Any failure, including a null type, shows error 30 with the inner message and then throws
    /// ApplicationException.
    /// </summary>
    public LadderElement CreateLadderElement(System.Type type) {
      LadderElement retval;
      try {
        retval = (LadderElement)System.Activator.CreateInstance(type, new object[] { this });
      } catch (Exception ex) {
        VELRETORMessageBox.Show((PlcForm)PlcProgram.ParentForm, "(30) " + PLC_Language.Err30 + "\r\n" + ex.Message);
        throw new ApplicationException(PLC_Language.Err30);
      }
      return retval;
    }
    #endregion
    #region File handling: open, save, new, ...
    /// <summary>
    /// Reads the size and resizes the grid if it differs, then reads the cells column by column,
    /// looking up each type first in the executing assembly and then in the custom builder's
    /// module. "NOP" cells are not cleared, so whatever was already there stays. A failed element
    /// shows error 31 and returns false, leaving the grid partly loaded. Rung numbering errors at
    /// the end are ignored.
    /// </summary>
    public bool Open(BinaryReader br) {
      int sizeX = br.ReadInt32();
      int sizeY = br.ReadInt32();
      if (sizeY != arraySizeY || sizeX != arraySizeX) ResizeElements(sizeX, sizeY);
      for (int x = 0; x < arraySizeX; x++) {
        for (int y = 0; y < arraySizeY; y++) {
          string name = br.ReadString();
          if (name != "NOP") {
            Assembly asmb = Assembly.GetExecutingAssembly();
            System.Type t = asmb.GetType(name);
            try {
              if (t == null) t = ((System.Reflection.Module)fPlcProgram.theCustomBuilder.mb).GetType(name);
              LadderElement newle = CreateLadderElement(t);
              if (newle != null) {
                newle.myIndex = new Point(x, y);
                if (x != 0 || y != 0) newle.AddToTheMatrix(); // (0, 0) keeps the root; what its element saved is read past
                newle.Open(br);
              }
            } catch (Exception ex) {
              VELRETORMessageBox.Show((PlcForm)PlcProgram.ParentForm, "(31) " + PLC_Language.Err31 + ex.Message);
              return false;
            }
          }
        }
      }
      try {
        SetRungs(SearchLastLine());
      } catch {
      }
      return true;
    }
    #endregion

    #region Edit textbox handling
    #region ladderelement functions
    /// <summary>
    /// A typed wrapper around the base class focus. Many edits here set it to the cell they
    /// changed.
    /// </summary>
    public MelbeDor.Elements.LadderElement YellowFocused {
      get { return (LadderElement)base.YellowFocused; }
      set { base.YellowFocused = value; }
    }
    #endregion

    #endregion
    #region Backward Forward
    /// <summary>
    /// The last entry of backwardList is the current position, so at least two entries are needed.
    /// It is moved to forwardList, and the focus and scroll go to the new last entry.
    /// </summary>
    public void Backward() {
      if (backwardList.Count > 1) {
        forwardList.Add(backwardList[backwardList.Count - 1]);
        backwardList.RemoveAt(backwardList.Count - 1);
        Point aux = backwardList[backwardList.Count - 1];
        YellowFocused = Elements[aux.X, aux.Y];
        ProtSetAutoScroll(aux);
      }
    }
    /// <summary>
    /// Moves the last forward entry back onto backwardList, then focuses it and scrolls to it.
    /// </summary>
    public void Forward() {
      if (forwardList.Count > 0) {
        Point aux = (Point)forwardList[forwardList.Count - 1];
        backwardList.Add(aux);
        forwardList.RemoveAt(forwardList.Count - 1);
        YellowFocused = Elements[aux.X, aux.Y];
        ProtSetAutoScroll(aux);
      }
    }
    #endregion
    /// <summary>
    /// Scrolls exactly one row per wheel event whatever the size of Delta or Clicks, and Delta must
    /// not be zero. Example: +120 becomes 1 and then -1, which moves one row up.
    /// </summary>
    internal void ScrollWheel(int Clicks, int Delta) {
      //Kijön mindig 120.
      Delta /= System.Math.Abs(Delta);
      //it isnt clear why but the value is inversed. Write back *(-1)
      Delta *= -1;
      this.AutoScrollPosition = new Point(
        this.AutoScrollPosition.X,
        this.AutoScrollPosition.Y + Delta);
    }
    /// <summary>
    /// Calls ResetRemark on every named element except Section, Jme, Jmp, SBN, SBS, RET and END
    /// elements.
    /// </summary>
    public void ResetRemark() {
      foreach (LadderElement le in Elements) {
        if (le is LadderElementNamed && !(le is Section) && !(le is Jme) && !(le is Jmp) && !(le is SBN) && !(le is SBS) && !(le is RET) && !(le is END)) {
          ((MelbeDor.Elements.LadderElementNamed)le).ResetRemark();
        }
      }
    }
  }
}
