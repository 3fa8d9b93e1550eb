/*
 * Sorting of file lists by name, extension, size or date, up or down. Folders have no size and
 * sort by name when size is chosen. Equal keys fall back to the name, so the order is stable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace NCTlib
{
  public class SortByClass
  {
    public enum SortBy
    {
      Name = 0,
      SortByName = Name,
      Ext,
      Size,
      Date,
    }
  }

  public class FileComparer : IComparer<FileInfo>, IComparer
  {
    private readonly SortByClass.SortBy sortBy;
    private readonly bool increase;

    public FileComparer(SortByClass.SortBy sortBy, bool increase)
    {
      this.sortBy = sortBy;
      this.increase = increase;
    }

    public int Compare(FileInfo x, FileInfo y)
    {
      int r = 0;
      switch (sortBy)
      {
        case SortByClass.SortBy.Ext:
          r = string.Compare(x.Extension, y.Extension, StringComparison.OrdinalIgnoreCase);
          break;
        case SortByClass.SortBy.Size:
          r = x.Length.CompareTo(y.Length);
          break;
        case SortByClass.SortBy.Date:
          r = x.LastWriteTime.CompareTo(y.LastWriteTime);
          break;
      }
      if (r == 0)
        r = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
      return increase ? r : -r;
    }

    int IComparer.Compare(object x, object y)
    {
      return Compare((FileInfo)x, (FileInfo)y);
    }
  }

  public class DirectoryComparer : IComparer<DirectoryInfo>, IComparer
  {
    private readonly SortByClass.SortBy sortBy;
    private readonly bool increase;

    public DirectoryComparer(SortByClass.SortBy sortBy, bool increase)
    {
      this.sortBy = sortBy;
      this.increase = increase;
    }

    public int Compare(DirectoryInfo x, DirectoryInfo y)
    {
      int r = 0;
      if (sortBy == SortByClass.SortBy.Date)
        r = x.LastWriteTime.CompareTo(y.LastWriteTime);
      if (r == 0)
        r = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
      return increase ? r : -r;
    }

    int IComparer.Compare(object x, object y)
    {
      return Compare((DirectoryInfo)x, (DirectoryInfo)y);
    }
  }
}
