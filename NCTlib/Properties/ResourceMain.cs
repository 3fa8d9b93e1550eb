/*
 * Texts of the touch screens (captions, messages, menu keys).
 * One property per text of ResourceMain.resx; the texts are looked up in the embedded
 * resources "NCTlib.Properties.ResourceMain.resources" for Culture.
 */
namespace NCTlib.Properties
{
  public class ResourceMain
  {
    private static System.Resources.ResourceManager resourceMan;
    private static System.Globalization.CultureInfo resourceCulture;

    public static System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
          resourceMan = new System.Resources.ResourceManager("NCTlib.Properties.ResourceMain", typeof(ResourceMain).Assembly);
        return resourceMan;
      }
    }

    public static System.Globalization.CultureInfo Culture
    {
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    public static string CopyDontChange
    {
      get { return ResourceManager.GetString("CopyDontChange", resourceCulture); }
    }

    public static string CopyDontCopy
    {
      get { return ResourceManager.GetString("CopyDontCopy", resourceCulture); }
    }

    public static string CopyExistsFile
    {
      get { return ResourceManager.GetString("CopyExistsFile", resourceCulture); }
    }

    public static string CopyForm
    {
      get { return ResourceManager.GetString("CopyForm", resourceCulture); }
    }

    public static string CopyFrom
    {
      get { return ResourceManager.GetString("CopyFrom", resourceCulture); }
    }

    public static string CopyMove
    {
      get { return ResourceManager.GetString("CopyMove", resourceCulture); }
    }

    public static string CopyNOSelf
    {
      get { return ResourceManager.GetString("CopyNOSelf", resourceCulture); }
    }

    public static string CopyNoAuthorization
    {
      get { return ResourceManager.GetString("CopyNoAuthorization", resourceCulture); }
    }

    public static string CopyNoFreeSpace
    {
      get { return ResourceManager.GetString("CopyNoFreeSpace", resourceCulture); }
    }

    public static string CopyOverwrite
    {
      get { return ResourceManager.GetString("CopyOverwrite", resourceCulture); }
    }

    public static string CopyTo
    {
      get { return ResourceManager.GetString("CopyTo", resourceCulture); }
    }

    public static string EditorCannotSave
    {
      get { return ResourceManager.GetString("EditorCannotSave", resourceCulture); }
    }

    public static string EditorCaption
    {
      get { return ResourceManager.GetString("EditorCaption", resourceCulture); }
    }

    public static string EditorChangeBreak
    {
      get { return ResourceManager.GetString("EditorChangeBreak", resourceCulture); }
    }

    public static string EditorChangeHappened
    {
      get { return ResourceManager.GetString("EditorChangeHappened", resourceCulture); }
    }

    public static string EditorInsert
    {
      get { return ResourceManager.GetString("EditorInsert", resourceCulture); }
    }

    public static string EditorModifiedMessage
    {
      get { return ResourceManager.GetString("EditorModifiedMessage", resourceCulture); }
    }

    public static string EditorNoSave
    {
      get { return ResourceManager.GetString("EditorNoSave", resourceCulture); }
    }

    public static string EditorNoname
    {
      get { return ResourceManager.GetString("EditorNoname", resourceCulture); }
    }

    public static string EditorOnlyRead
    {
      get { return ResourceManager.GetString("EditorOnlyRead", resourceCulture); }
    }

    public static string EditorOnlyThisDir
    {
      get { return ResourceManager.GetString("EditorOnlyThisDir", resourceCulture); }
    }

    public static string EditorReplaceWhat
    {
      get { return ResourceManager.GetString("EditorReplaceWhat", resourceCulture); }
    }

    public static string EditorReplaceWhereto
    {
      get { return ResourceManager.GetString("EditorReplaceWhereto", resourceCulture); }
    }

    public static string EditorTextNotFound
    {
      get { return ResourceManager.GetString("EditorTextNotFound", resourceCulture); }
    }

    public static string ExceptionArgument
    {
      get { return ResourceManager.GetString("ExceptionArgument", resourceCulture); }
    }

    public static string ExceptionArgumentNull
    {
      get { return ResourceManager.GetString("ExceptionArgumentNull", resourceCulture); }
    }

    public static string ExceptionDirectoryNotFound
    {
      get { return ResourceManager.GetString("ExceptionDirectoryNotFound", resourceCulture); }
    }

    public static string ExceptionFileNotFound
    {
      get { return ResourceManager.GetString("ExceptionFileNotFound", resourceCulture); }
    }

    public static string ExceptionIO
    {
      get { return ResourceManager.GetString("ExceptionIO", resourceCulture); }
    }

    public static string ExceptionNotSupported
    {
      get { return ResourceManager.GetString("ExceptionNotSupported", resourceCulture); }
    }

    public static string ExceptionPathTooLong
    {
      get { return ResourceManager.GetString("ExceptionPathTooLong", resourceCulture); }
    }

    public static string ExceptionUnauthorizedAccess
    {
      get { return ResourceManager.GetString("ExceptionUnauthorizedAccess", resourceCulture); }
    }

    public static string FileDialogInvalidChar
    {
      get { return ResourceManager.GetString("FileDialogInvalidChar", resourceCulture); }
    }

    public static string FileDialogName
    {
      get { return ResourceManager.GetString("FileDialogName", resourceCulture); }
    }

    public static string FileDialogNotFound
    {
      get { return ResourceManager.GetString("FileDialogNotFound", resourceCulture); }
    }

    public static string FileDialogOpen
    {
      get { return ResourceManager.GetString("FileDialogOpen", resourceCulture); }
    }

    public static string FileDialogSave
    {
      get { return ResourceManager.GetString("FileDialogSave", resourceCulture); }
    }

    public static string FileDialogType
    {
      get { return ResourceManager.GetString("FileDialogType", resourceCulture); }
    }

    public static string FindBreak
    {
      get { return ResourceManager.GetString("FindBreak", resourceCulture); }
    }

    public static string FindCancel
    {
      get { return ResourceManager.GetString("FindCancel", resourceCulture); }
    }

    public static string FindFiles
    {
      get { return ResourceManager.GetString("FindFiles", resourceCulture); }
    }

    public static string FindForm
    {
      get { return ResourceManager.GetString("FindForm", resourceCulture); }
    }

    public static string FindGoto
    {
      get { return ResourceManager.GetString("FindGoto", resourceCulture); }
    }

    public static string FindNoFiles
    {
      get { return ResourceManager.GetString("FindNoFiles", resourceCulture); }
    }

    public static string FindResult
    {
      get { return ResourceManager.GetString("FindResult", resourceCulture); }
    }

    public static string FindSearch
    {
      get { return ResourceManager.GetString("FindSearch", resourceCulture); }
    }

    public static string FindStop
    {
      get { return ResourceManager.GetString("FindStop", resourceCulture); }
    }

    public static string FindWhat
    {
      get { return ResourceManager.GetString("FindWhat", resourceCulture); }
    }

    public static string FindWhere
    {
      get { return ResourceManager.GetString("FindWhere", resourceCulture); }
    }

    public static string Renumbering
    {
      get { return ResourceManager.GetString("Renumbering", resourceCulture); }
    }

    public static string RenumberingBlank
    {
      get { return ResourceManager.GetString("RenumberingBlank", resourceCulture); }
    }

    public static string RenumberingChar
    {
      get { return ResourceManager.GetString("RenumberingChar", resourceCulture); }
    }

    public static string RenumberingStart
    {
      get { return ResourceManager.GetString("RenumberingStart", resourceCulture); }
    }

    public static string RenumberingStep
    {
      get { return ResourceManager.GetString("RenumberingStep", resourceCulture); }
    }

    public static string SaveFailed
    {
      get { return ResourceManager.GetString("SaveFailed", resourceCulture); }
    }

    public static string Security_FileFilter
    {
      get { return ResourceManager.GetString("Security_FileFilter", resourceCulture); }
    }

    public static string Security_OP03_Measure
    {
      get { return ResourceManager.GetString("Security_OP03_Measure", resourceCulture); }
    }

    public static string Security_OP04_HSHP
    {
      get { return ResourceManager.GetString("Security_OP04_HSHP", resourceCulture); }
    }

    public static string Security_OP05_5DMach
    {
      get { return ResourceManager.GetString("Security_OP05_5DMach", resourceCulture); }
    }

    public static string Security_bGenerate
    {
      get { return ResourceManager.GetString("Security_bGenerate", resourceCulture); }
    }

    public static string Security_bOpen
    {
      get { return ResourceManager.GetString("Security_bOpen", resourceCulture); }
    }

    public static string Security_bSet
    {
      get { return ResourceManager.GetString("Security_bSet", resourceCulture); }
    }

    public static string Security_cDist
    {
      get { return ResourceManager.GetString("Security_cDist", resourceCulture); }
    }

    public static string Security_cOpt
    {
      get { return ResourceManager.GetString("Security_cOpt", resourceCulture); }
    }

    public static string Security_cPay
    {
      get { return ResourceManager.GetString("Security_cPay", resourceCulture); }
    }

    public static string Security_iAxes
    {
      get { return ResourceManager.GetString("Security_iAxes", resourceCulture); }
    }

    public static string Security_iChannel
    {
      get { return ResourceManager.GetString("Security_iChannel", resourceCulture); }
    }

    public static string Security_iCheckCode
    {
      get { return ResourceManager.GetString("Security_iCheckCode", resourceCulture); }
    }

    public static string Security_iCheckDat
    {
      get { return ResourceManager.GetString("Security_iCheckDat", resourceCulture); }
    }

    public static string Security_iEndDate
    {
      get { return ResourceManager.GetString("Security_iEndDate", resourceCulture); }
    }

    public static string Security_iErr_Code
    {
      get { return ResourceManager.GetString("Security_iErr_Code", resourceCulture); }
    }

    public static string Security_iErr_Dev
    {
      get { return ResourceManager.GetString("Security_iErr_Dev", resourceCulture); }
    }

    public static string Security_iErr_File
    {
      get { return ResourceManager.GetString("Security_iErr_File", resourceCulture); }
    }

    public static string Security_iMill
    {
      get { return ResourceManager.GetString("Security_iMill", resourceCulture); }
    }

    public static string Security_iSerial
    {
      get { return ResourceManager.GetString("Security_iSerial", resourceCulture); }
    }

    public static string Security_iSpindles
    {
      get { return ResourceManager.GetString("Security_iSpindles", resourceCulture); }
    }

    public static string Security_iTurn
    {
      get { return ResourceManager.GetString("Security_iTurn", resourceCulture); }
    }

    public static string Security_lAddTime
    {
      get { return ResourceManager.GetString("Security_lAddTime", resourceCulture); }
    }

    public static string Security_lFileOpr
    {
      get { return ResourceManager.GetString("Security_lFileOpr", resourceCulture); }
    }

    public static string Security_sSaving
    {
      get { return ResourceManager.GetString("Security_sSaving", resourceCulture); }
    }

    public static string Security_sSuccess
    {
      get { return ResourceManager.GetString("Security_sSuccess", resourceCulture); }
    }

    public static string Security_sWait
    {
      get { return ResourceManager.GetString("Security_sWait", resourceCulture); }
    }

    public static string SetAllSaveReg
    {
      get { return ResourceManager.GetString("SetAllSaveReg", resourceCulture); }
    }

    public static string SetDateTime
    {
      get { return ResourceManager.GetString("SetDateTime", resourceCulture); }
    }

    public static string SetIPAddress
    {
      get { return ResourceManager.GetString("SetIPAddress", resourceCulture); }
    }

    public static string SetIncorrectData
    {
      get { return ResourceManager.GetString("SetIncorrectData", resourceCulture); }
    }

    public static string SetOpCompleted
    {
      get { return ResourceManager.GetString("SetOpCompleted", resourceCulture); }
    }

    public static string SetRestartReq
    {
      get { return ResourceManager.GetString("SetRestartReq", resourceCulture); }
    }

    public static string SetSaveComplete
    {
      get { return ResourceManager.GetString("SetSaveComplete", resourceCulture); }
    }

    public static string SetValueNotCorrect
    {
      get { return ResourceManager.GetString("SetValueNotCorrect", resourceCulture); }
    }

    public static string TextCoordAxis
    {
      get { return ResourceManager.GetString("TextCoordAxis", resourceCulture); }
    }

    public static string TextCoordPaste
    {
      get { return ResourceManager.GetString("TextCoordPaste", resourceCulture); }
    }

    public static string TextHeight
    {
      get { return ResourceManager.GetString("TextHeight", resourceCulture); }
    }

    public static string TextPercent
    {
      get { return ResourceManager.GetString("TextPercent", resourceCulture); }
    }

    public static string TextProgList
    {
      get { return ResourceManager.GetString("TextProgList", resourceCulture); }
    }

    public static string TextSetSize
    {
      get { return ResourceManager.GetString("TextSetSize", resourceCulture); }
    }

    public static string TextViewRead
    {
      get { return ResourceManager.GetString("TextViewRead", resourceCulture); }
    }

    public static string TextWidth
    {
      get { return ResourceManager.GetString("TextWidth", resourceCulture); }
    }

    public static string ViewActRep
    {
      get { return ResourceManager.GetString("ViewActRep", resourceCulture); }
    }

    public static string ViewBGoto
    {
      get { return ResourceManager.GetString("ViewBGoto", resourceCulture); }
    }

    public static string ViewBSearch
    {
      get { return ResourceManager.GetString("ViewBSearch", resourceCulture); }
    }

    public static string ViewLevel
    {
      get { return ResourceManager.GetString("ViewLevel", resourceCulture); }
    }

    public static string ViewRow
    {
      get { return ResourceManager.GetString("ViewRow", resourceCulture); }
    }

    public static string ViewSearchRun
    {
      get { return ResourceManager.GetString("ViewSearchRun", resourceCulture); }
    }

    public static string Warning
    {
      get { return ResourceManager.GetString("Warning", resourceCulture); }
    }

    public static string miAttr
    {
      get { return ResourceManager.GetString("miAttr", resourceCulture); }
    }

    public static string miCancel
    {
      get { return ResourceManager.GetString("miCancel", resourceCulture); }
    }

    public static string miDate
    {
      get { return ResourceManager.GetString("miDate", resourceCulture); }
    }

    public static string miDeselectAll
    {
      get { return ResourceManager.GetString("miDeselectAll", resourceCulture); }
    }

    public static string miDirectory
    {
      get { return ResourceManager.GetString("miDirectory", resourceCulture); }
    }

    public static string miExt
    {
      get { return ResourceManager.GetString("miExt", resourceCulture); }
    }

    public static string miName
    {
      get { return ResourceManager.GetString("miName", resourceCulture); }
    }

    public static string miOK
    {
      get { return ResourceManager.GetString("miOK", resourceCulture); }
    }

    public static string miSelectAll
    {
      get { return ResourceManager.GetString("miSelectAll", resourceCulture); }
    }

    public static string miSize
    {
      get { return ResourceManager.GetString("miSize", resourceCulture); }
    }
  }
}
