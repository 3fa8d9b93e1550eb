/*
 * The operating-system calls of the touch framework, done with .NET's own classes instead of
 * the Windows CE core libraries (no calls into Windows DLLs):
 *  - drives and free space from DriveInfo, file times from File.SetCreationTime/..., a
 *    "handle" of CreateFile is an entry in a table of open paths;
 *  - window styles, positions, list/combo box messages and scroll information act on the
 *    WinForms control behind the handle; a window procedure set with APISetWindowLong(GWL_WNDPROC)
 *    is kept in a table and called by VELRETORFormBase before its own message handling;
 *  - the network adapters' addresses come from System.Net.NetworkInformation; addresses that the
 *    user sets are stored in the registry (RkeyMain\RegistryPathName\TcpIp\<adapter>) as the
 *    adapter's wished configuration, since a program may not change the host's addresses;
 *  - the wave volume is kept in the registry (HKCU\ControlPanel\Volume, value "Volume");
 *  - RegistrySave has nothing to flush: the registry is written when values are set;
 *  - cursors from files become WinForms cursors; the screen image is copied with CopyFromScreen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace NCTlib
{
  public static class WinCEAPI
  {
    #region constants and structures

    public const int GWL_WNDPROC = -4;
    public const int GWL_STYLE = -16;
    public const uint WS_HSCROLL = 0x00100000;
    public const uint WS_VSCROLL = 0x00200000;
    public const uint WS_VISIBLE = 0x10000000;
    public const uint WS_DISABLED = 0x08000000;
    public const uint WM_MOUSEWHEEL = 0x020A;
    public const int LB_SETHORIZONTALEXTENT = 0x0194;
    public const int CB_SETDROPPEDWIDTH = 0x0160;

    [Flags]
    public enum SetWindowPosFlags : uint
    {
      SWP_NOSIZE = 0x0001,
      SWP_NOMOVE = 0x0002,
      SWP_NOZORDER = 0x0004,
      SWP_FRAMECHANGED = 0x0020,
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SCROLLINFO
    {
      public int cbSize;
      public uint fMask;
      public int nMin;
      public int nMax;
      public uint nPage;
      public int nPos;
      public int nTrackPos;
    }

    #endregion

    #region drives and files

    /// <summary>
    /// The drive names of the machine. Where paths have no drive letters (everything below "\"),
    /// there is no drive list: the list stays empty and false is returned, so the callers show
    /// the root folder instead.
    /// </summary>
    public static bool GetLogicalDriveStrings(ref List<string> drives)
    {
      if (drives == null) drives = new List<string>();
      drives.Clear();
      if (Path.DirectorySeparatorChar != '\\') return false;
      foreach (DriveInfo d in DriveInfo.GetDrives())
        drives.Add(d.Name);
      return drives.Count > 0;
    }

    /// <summary>
    /// Label and file system of a drive; freeMB and totalMB get its free and total space in MB.
    /// </summary>
    public static bool GetVolumeInformations(string drive, StringBuilder label, int labelSize,
      ref uint freeMB, ref uint totalMB, ref uint serialNumber, StringBuilder fileSystem, int fileSystemSize)
    {
      DriveInfo d = DriveOf(drive);
      if (d == null) return false;
      try
      {
        label.Length = 0;
        label.Append(d.VolumeLabel);
        fileSystem.Length = 0;
        fileSystem.Append(d.DriveFormat);
        freeMB = (uint)Math.Min(uint.MaxValue, d.AvailableFreeSpace / (1024 * 1024));
        totalMB = (uint)Math.Min(uint.MaxValue, d.TotalSize / (1024 * 1024));
        serialNumber = (uint)d.RootDirectory.FullName.GetHashCode();
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>The kind of a drive as upper-case text (FIXED, REMOVABLE, NETWORK, CDROM, RAM).</summary>
    public static bool GetLogicalDriveType(ref string type, string drive)
    {
      DriveInfo d = DriveOf(drive);
      if (d == null)
      {
        type = "";
        return false;
      }
      type = d.DriveType.ToString().ToUpperInvariant();
      return true;
    }

    /// <summary>Free and total space of the drive that holds the folder.</summary>
    public static bool GetDiskFreeSpaceEx(string folder, out ulong freeBytesAvailable, out ulong totalNumberOfBytes,
      out ulong totalNumberOfFreeBytes)
    {
      freeBytesAvailable = 0;
      totalNumberOfBytes = 0;
      totalNumberOfFreeBytes = 0;
      DriveInfo d = DriveOf(folder);
      if (d == null) return false;
      try
      {
        freeBytesAvailable = (ulong)d.AvailableFreeSpace;
        totalNumberOfBytes = (ulong)d.TotalSize;
        totalNumberOfFreeBytes = (ulong)d.TotalFreeSpace;
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>The mounted drive whose root is the longest start of the path.</summary>
    private static DriveInfo DriveOf(string path)
    {
      if (string.IsNullOrEmpty(path)) return null;
      try
      {
        string full = path;
        if (Path.DirectorySeparatorChar != '\\') full = full.Replace('\\', '/');
        full = Path.GetFullPath(full);
        DriveInfo best = null;
        foreach (DriveInfo d in DriveInfo.GetDrives())
        {
          string root = d.RootDirectory.FullName;
          if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase)) continue;
          if (root.Length > 1 && full.Length > root.Length && !root.EndsWith(Path.DirectorySeparatorChar.ToString())
            && full[root.Length] != Path.DirectorySeparatorChar) continue;
          if (!d.IsReady) continue;
          if (best == null || root.Length > best.RootDirectory.FullName.Length) best = d;
        }
        return best;
      }
      catch
      {
        return null;
      }
    }

    private static readonly Dictionary<IntPtr, string> openFiles = new Dictionary<IntPtr, string>();
    private static int nextFile = 0x1000;

    /// <summary>
    /// Opens a file for SetFileTime: answers a handle that names the path, or -1 when the file
    /// does not exist (only OPEN_EXISTING, 3, is used).
    /// </summary>
    public static IntPtr CreateFile(string fileName, uint desiredAccess, int shareMode, int securityAttributes,
      int creationDisposition, int flagsAndAttributes, int templateFile)
    {
      if (!File.Exists(fileName)) return new IntPtr(-1);
      lock (openFiles)
      {
        IntPtr h = new IntPtr(++nextFile);
        openFiles[h] = fileName;
        return h;
      }
    }

    /// <summary>Sets creation, last-access and last-write time (FILETIME values) of an opened file.</summary>
    public static bool SetFileTime(IntPtr file, ref long creationTime, ref long lastAccessTime, ref long lastWriteTime)
    {
      string name;
      lock (openFiles)
      {
        if (!openFiles.TryGetValue(file, out name)) return false;
      }
      File.SetCreationTime(name, DateTime.FromFileTime(creationTime));
      File.SetLastAccessTime(name, DateTime.FromFileTime(lastAccessTime));
      File.SetLastWriteTime(name, DateTime.FromFileTime(lastWriteTime));
      return true;
    }

    public static bool CloseHandle(IntPtr handle)
    {
      lock (openFiles)
      {
        return openFiles.Remove(handle);
      }
    }

    /// <summary>
    /// The registry is written as values are set; there is nothing to flush for a hive.
    /// </summary>
    public static bool RegistrySave(uint hive)
    {
      return true;
    }

    #endregion

    #region windows

    private static readonly Dictionary<IntPtr, IntPtr> windowProcs = new Dictionary<IntPtr, IntPtr>();

    /// <summary>The window procedure signature of APICallWindowProc.</summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate IntPtr WindowProc(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);

    /// <summary>GWL_WNDPROC: the procedure set for the window, IntPtr.Zero for its own one.</summary>
    public static IntPtr APIGetWindowLongPtr(IntPtr hwnd, int index)
    {
      if (index == GWL_WNDPROC)
      {
        lock (windowProcs)
        {
          IntPtr p;
          return windowProcs.TryGetValue(hwnd, out p) ? p : IntPtr.Zero;
        }
      }
      return new IntPtr(APIGetWindowLong(hwnd, index));
    }

    /// <summary>GWL_WNDPROC: sets the procedure that sees the window's messages first.</summary>
    public static IntPtr APISetWindowLong(IntPtr hwnd, int index, IntPtr newLong)
    {
      if (index == GWL_WNDPROC)
      {
        lock (windowProcs)
        {
          IntPtr old;
          windowProcs.TryGetValue(hwnd, out old);
          if (newLong == IntPtr.Zero) windowProcs.Remove(hwnd);
          else windowProcs[hwnd] = newLong;
          return old;
        }
      }
      return new IntPtr(APISetWindowLong(hwnd, index, (uint)newLong.ToInt64()));
    }

    /// <summary>
    /// Calls a procedure set with APISetWindowLong; IntPtr.Zero stands for the window's own
    /// handling, which its form runs after the set procedure.
    /// </summary>
    public static IntPtr APICallWindowProc(IntPtr prevWndFunc, IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam)
    {
      if (prevWndFunc == IntPtr.Zero) return IntPtr.Zero;
      // Mono hands back the original delegate of a pointer made from a managed delegate, whatever
      // type is asked for; that one is invoked through DynamicInvoke.
      Delegate d = Marshal.GetDelegateForFunctionPointer(prevWndFunc, typeof(WindowProc));
      WindowProc p = d as WindowProc;
      object r = p != null ? p(hwnd, msg, wParam, lParam) : d.DynamicInvoke(hwnd, msg, wParam, lParam);
      return r is IntPtr ? (IntPtr)r : IntPtr.Zero;
    }

    /// <summary>Passes a message to the procedure set for the window; false when none is set.</summary>
    internal static bool CallSetWindowProc(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam)
    {
      IntPtr p;
      lock (windowProcs)
      {
        if (!windowProcs.TryGetValue(hwnd, out p)) return false;
      }
      APICallWindowProc(p, hwnd, msg, wParam, lParam);
      return true;
    }

    internal static bool HasSetWindowProc(IntPtr hwnd)
    {
      lock (windowProcs)
      {
        return windowProcs.ContainsKey(hwnd);
      }
    }

    internal static void ForgetWindow(IntPtr hwnd)
    {
      lock (windowProcs)
      {
        windowProcs.Remove(hwnd);
      }
    }

    /// <summary>GWL_STYLE of the control: visible, disabled and scroll bar bits.</summary>
    public static uint APIGetWindowLong(IntPtr hwnd, int index)
    {
      Control c = Control.FromHandle(hwnd);
      if (c == null || index != GWL_STYLE) return 0;
      uint style = 0;
      if (c.Visible) style |= WS_VISIBLE;
      if (!c.Enabled) style |= WS_DISABLED;
      ListBox lb = c as ListBox;
      if (lb != null && lb.HorizontalScrollbar) style |= WS_HSCROLL;
      System.Windows.Forms.ScrollableControl sc = c as System.Windows.Forms.ScrollableControl;
      if (sc != null)
      {
        if (sc.HorizontalScroll.Visible) style |= WS_HSCROLL;
        if (sc.VerticalScroll.Visible) style |= WS_VSCROLL;
      }
      return style;
    }

    /// <summary>GWL_STYLE: applies the visible, disabled and horizontal scroll bar bits.</summary>
    public static uint APISetWindowLong(IntPtr hwnd, int index, uint newLong)
    {
      uint old = APIGetWindowLong(hwnd, index);
      Control c = Control.FromHandle(hwnd);
      if (c == null || index != GWL_STYLE) return old;
      c.Visible = (newLong & WS_VISIBLE) != 0;
      c.Enabled = (newLong & WS_DISABLED) == 0;
      ListBox lb = c as ListBox;
      if (lb != null) lb.HorizontalScrollbar = (newLong & WS_HSCROLL) != 0;
      return old;
    }

    public static bool SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int cx, int cy, SetWindowPosFlags flags)
    {
      Control c = Control.FromHandle(hwnd);
      if (c == null) return false;
      if ((flags & SetWindowPosFlags.SWP_NOMOVE) == 0) c.Location = new Point(x, y);
      if ((flags & SetWindowPosFlags.SWP_NOSIZE) == 0) c.Size = new Size(cx, cy);
      if ((flags & SetWindowPosFlags.SWP_FRAMECHANGED) != 0)
      {
        c.PerformLayout();
        c.Invalidate();
      }
      return true;
    }

    /// <summary>LB_SETHORIZONTALEXTENT and CB_SETDROPPEDWIDTH; other messages are not known.</summary>
    public static int SendMessage(IntPtr hwnd, int msg, int wParam, int lParam)
    {
      Control c = Control.FromHandle(hwnd);
      if (msg == LB_SETHORIZONTALEXTENT && c is ListBox)
      {
        ((ListBox)c).HorizontalExtent = wParam;
        return 0;
      }
      if (msg == CB_SETDROPPEDWIDTH && c is ComboBox)
      {
        ((ComboBox)c).DropDownWidth = wParam;
        return wParam;
      }
      return -1;
    }

    /// <summary>
    /// Scroll information of a scrollable control (bar 0 horizontal, 1 vertical); false for
    /// controls that do not tell it.
    /// </summary>
    public static bool APIGetScrollInfo(IntPtr hwnd, int bar, ref SCROLLINFO si)
    {
      System.Windows.Forms.ScrollableControl sc = Control.FromHandle(hwnd) as System.Windows.Forms.ScrollableControl;
      if (sc == null) return false;
      ScrollProperties p = bar == 0 ? (ScrollProperties)sc.HorizontalScroll : sc.VerticalScroll;
      si.nMin = p.Minimum;
      si.nMax = p.Maximum;
      si.nPage = (uint)p.LargeChange;
      si.nPos = p.Value;
      si.nTrackPos = p.Value;
      return true;
    }

    public static bool APISetScrollInfo(IntPtr hwnd, int bar, ref SCROLLINFO si, bool redraw)
    {
      System.Windows.Forms.ScrollableControl sc = Control.FromHandle(hwnd) as System.Windows.Forms.ScrollableControl;
      if (sc == null) return false;
      ScrollProperties p = bar == 0 ? (ScrollProperties)sc.HorizontalScroll : sc.VerticalScroll;
      p.Minimum = si.nMin;
      p.Maximum = si.nMax;
      p.LargeChange = (int)si.nPage;
      p.Value = Math.Max(p.Minimum, Math.Min(p.Maximum, si.nPos));
      if (redraw) sc.Invalidate();
      return true;
    }

    private static readonly Dictionary<IntPtr, Cursor> cursors = new Dictionary<IntPtr, Cursor>();

    /// <summary>Loads a cursor file; IntPtr.Zero when it can not be read.</summary>
    public static IntPtr LoadCursorFromFile(string fileName)
    {
      try
      {
        Cursor c;
        using (FileStream fs = File.OpenRead(fileName))
          c = new Cursor(fs);
        lock (cursors)
          cursors[c.Handle] = c;
        return c.Handle;
      }
      catch
      {
        return IntPtr.Zero;
      }
    }

    /// <summary>Shows a cursor loaded with LoadCursorFromFile.</summary>
    public static IntPtr APISetCursor(IntPtr cursor)
    {
      IntPtr old = Cursor.Current != null ? Cursor.Current.Handle : IntPtr.Zero;
      Cursor c;
      lock (cursors)
      {
        if (!cursors.TryGetValue(cursor, out c)) return old;
      }
      Cursor.Current = c;
      return old;
    }

    /// <summary>A copy of the screen inside the rectangle; null when the screen can't be read.</summary>
    public static Bitmap GetDesktopImage(Rectangle r)
    {
      try
      {
        Bitmap b = new Bitmap(r.Width, r.Height);
        using (Graphics g = Graphics.FromImage(b))
          g.CopyFromScreen(r.Location, Point.Empty, r.Size);
        return b;
      }
      catch
      {
        return null;
      }
    }

    #endregion

    #region colours and bitmaps

    /// <summary>A colour as a Windows COLORREF number (0x00BBGGRR).</summary>
    public static int TranslatorColorToInt(Color c)
    {
      return c.R | (c.G << 8) | (c.B << 16);
    }

    /// <summary>A COLORREF number (0x00BBGGRR) as a colour.</summary>
    public static Color TranslatorIntToColor(int colorRef)
    {
      return Color.FromArgb(colorRef & 0xFF, (colorRef >> 8) & 0xFF, (colorRef >> 16) & 0xFF);
    }

    /// <summary>True when both bitmaps have the same size and the same pixels.</summary>
    public static bool CompareMemCmp(Bitmap a, Bitmap b)
    {
      if (a == null || b == null) return a == b;
      if (a.Size != b.Size) return false;
      Rectangle r = new Rectangle(Point.Empty, a.Size);
      BitmapData da = a.LockBits(r, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
      BitmapData db = b.LockBits(r, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
      try
      {
        int n = da.Stride * a.Height;
        byte[] ba = new byte[n];
        byte[] bb = new byte[n];
        Marshal.Copy(da.Scan0, ba, 0, n);
        Marshal.Copy(db.Scan0, bb, 0, n);
        for (int i = 0; i < n; i++)
          if (ba[i] != bb[i]) return false;
        return true;
      }
      finally
      {
        a.UnlockBits(da);
        b.UnlockBits(db);
      }
    }

    #endregion

    #region sound and keyboard

    private const string VolumeKey = "ControlPanel\\Volume";

    /// <summary>The wave volume: low word left, high word right, 0..0xFFFF each.</summary>
    public static int APIwaveOutGetVolume(IntPtr device, out uint volume)
    {
      volume = 0xFFFFFFFF;
      try
      {
        using (RegistryKey k = Registry.CurrentUser.OpenSubKey(VolumeKey))
        {
          object o = k == null ? null : k.GetValue("Volume");
          if (o is int) volume = (uint)(int)o;
        }
        return 0;
      }
      catch
      {
        return 1;
      }
    }

    public static int APIwaveOutSetVolume(IntPtr device, uint volume)
    {
      try
      {
        using (RegistryKey k = Registry.CurrentUser.CreateSubKey(VolumeKey))
          k.SetValue("Volume", unchecked((int)volume), RegistryValueKind.DWord);
        return 0;
      }
      catch
      {
        return 1;
      }
    }

    /// <summary>
    /// The installed keyboard layouts, each as a layout handle whose low word is the language
    /// id; with a null list only the count is answered.
    /// </summary>
    public static uint GetKeyboardLayoutList(int size, IntPtr[] list)
    {
      List<int> ids = new List<int>();
      try
      {
        foreach (InputLanguage l in InputLanguage.InstalledInputLanguages)
          ids.Add(l.Culture.LCID);
      }
      catch { }
      if (ids.Count == 0) ids.Add(System.Globalization.CultureInfo.CurrentCulture.LCID);
      if (list == null) return (uint)ids.Count;
      int n = Math.Min(size, Math.Min(list.Length, ids.Count));
      for (int i = 0; i < n; i++)
        list[i] = new IntPtr((ids[i] & 0xFFFF) | ((ids[i] & 0xFFFF) << 16));
      return (uint)n;
    }

    #endregion

    #region network

    private static NetworkInterface[] adapters = new NetworkInterface[0];
    private static NetworkInterface adapter;

    /// <summary>Descriptions of the network adapters found by the last GetIPRefresh.</summary>
    public static List<string> ListIPDescr = new List<string>();

    /// <summary>Reads the adapters again and keeps the first one with an IPv4 address.</summary>
    public static void GetIPRefresh()
    {
      GetIPRefresh(null);
    }

    /// <summary>Reads the adapters again and keeps the one with the given description.</summary>
    public static void GetIPRefresh(object description)
    {
      try
      {
        adapters = NetworkInterface.GetAllNetworkInterfaces()
          .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback).ToArray();
      }
      catch
      {
        adapters = new NetworkInterface[0];
      }
      ListIPDescr.Clear();
      foreach (NetworkInterface n in adapters) ListIPDescr.Add(n.Description);
      adapter = null;
      string want = description == null ? null : description.ToString();
      foreach (NetworkInterface n in adapters)
        if (want != null ? n.Description == want : Unicast(n) != null)
        {
          adapter = n;
          break;
        }
      if (adapter == null && adapters.Length > 0) adapter = adapters[0];
    }

    /// <summary>Reads the adapters again and answers the chosen adapter's MAC address.</summary>
    public static string GetMACAddress()
    {
      GetIPRefresh(adapter == null ? null : adapter.Description);
      if (adapter == null) return "";
      byte[] b = adapter.GetPhysicalAddress().GetAddressBytes();
      return string.Join("-", b.Select(x => x.ToString("X2")).ToArray());
    }

    private static UnicastIPAddressInformation Unicast(NetworkInterface n)
    {
      try
      {
        foreach (UnicastIPAddressInformation u in n.GetIPProperties().UnicastAddresses)
          if (u.Address.AddressFamily == AddressFamily.InterNetwork) return u;
      }
      catch { }
      return null;
    }

    private static string Live(Func<IPInterfaceProperties, IEnumerable<IPAddress>> list, int index)
    {
      if (adapter == null) return "";
      try
      {
        IPAddress[] a = list(adapter.GetIPProperties()).Where(x => x.AddressFamily == AddressFamily.InterNetwork).ToArray();
        return index < a.Length ? a[index].ToString() : "";
      }
      catch
      {
        return "";
      }
    }

    private static string Stored(string name, string live)
    {
      if (adapter == null) return live;
      try
      {
        using (RegistryKey k = Config.RkeyMain.OpenSubKey(Config.RegistryPathName + "\\TcpIp\\" + adapter.Description))
        {
          object o = k == null ? null : k.GetValue(name);
          if (o != null) return o.ToString();
        }
      }
      catch { }
      return live;
    }

    private static void Store(string name, object value)
    {
      if (adapter == null) return;
      try
      {
        using (RegistryKey k = Config.RkeyMain.CreateSubKey(Config.RegistryPathName + "\\TcpIp\\" + adapter.Description))
          k.SetValue(name, value);
      }
      catch { }
    }

    /// <summary>The address the adapter has now.</summary>
    public static string IPAdrressDHCP
    {
      get
      {
        UnicastIPAddressInformation u = adapter == null ? null : Unicast(adapter);
        return u == null ? "" : u.Address.ToString();
      }
    }

    /// <summary>The subnet mask the adapter has now.</summary>
    public static string IPMaskDHCP
    {
      get
      {
        UnicastIPAddressInformation u = adapter == null ? null : Unicast(adapter);
        try
        {
          return u == null || u.IPv4Mask == null ? "" : u.IPv4Mask.ToString();
        }
        catch
        {
          return "";
        }
      }
    }

    /// <summary>The gateway the adapter uses now.</summary>
    public static string IPGatewayDHCP
    {
      get { return Live(p => p.GatewayAddresses.Select(g => g.Address), 0); }
    }

    /// <summary>1 when the adapter takes its address from DHCP.</summary>
    public static uint IPDHCPEnabled
    {
      get
      {
        uint live = 0;
        try
        {
          if (adapter != null && adapter.GetIPProperties().GetIPv4Properties().IsDhcpEnabled) live = 1;
        }
        catch { }
        string s = Stored("EnableDHCP", live.ToString());
        uint v;
        return uint.TryParse(s, out v) ? v : live;
      }
      set { Store("EnableDHCP", (int)value); }
    }

    public static string IPAdrress
    {
      get { return Stored("IpAddress", IPAdrressDHCP); }
      set { Store("IpAddress", value ?? ""); }
    }

    public static string IPMask
    {
      get { return Stored("SubnetMask", IPMaskDHCP); }
      set { Store("SubnetMask", value ?? ""); }
    }

    public static string IPGateway
    {
      get { return Stored("DefaultGateway", IPGatewayDHCP); }
      set { Store("DefaultGateway", value ?? ""); }
    }

    public static string IPPrimaryDNS
    {
      get { return Stored("DNS1", Live(p => p.DnsAddresses, 0)); }
      set { Store("DNS1", value ?? ""); }
    }

    public static string IPSecondaryDNS
    {
      get { return Stored("DNS2", Live(p => p.DnsAddresses, 1)); }
      set { Store("DNS2", value ?? ""); }
    }

    public static string IPPrimaryWINS
    {
      get { return Stored("WINS1", Live(p => p.WinsServersAddresses, 0)); }
      set { Store("WINS1", value ?? ""); }
    }

    public static string IPSecondaryWINS
    {
      get { return Stored("WINS2", Live(p => p.WinsServersAddresses, 1)); }
      set { Store("WINS2", value ?? ""); }
    }

    #endregion
  }
}
