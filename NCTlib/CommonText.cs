/*
 * Texts shared by several programs: file filters, PLC access messages, common keys.
 * One property per text of CommonText.resx; the texts are looked up in the embedded
 * resources "NCTlib.CommonText.resources" for Culture.
 */
namespace NCTlib
{
  public class CommonText
  {
    private static System.Resources.ResourceManager resourceMan;
    private static System.Globalization.CultureInfo resourceCulture;

    public static System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
          resourceMan = new System.Resources.ResourceManager("NCTlib.CommonText", typeof(CommonText).Assembly);
        return resourceMan;
      }
    }

    public static System.Globalization.CultureInfo Culture
    {
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    public static string TextAccessPlc
    {
      get { return ResourceManager.GetString("TextAccessPlc", resourceCulture); }
    }

    public static string TextAccessPlcDIR
    {
      get { return ResourceManager.GetString("TextAccessPlcDIR", resourceCulture); }
    }

    public static string TextAccessPlcPRGE
    {
      get { return ResourceManager.GetString("TextAccessPlcPRGE", resourceCulture); }
    }

    public static string TextAskDontMatch
    {
      get { return ResourceManager.GetString("TextAskDontMatch", resourceCulture); }
    }

    public static string TextEMGrequired
    {
      get { return ResourceManager.GetString("TextEMGrequired", resourceCulture); }
    }

    public static string TextFilesFilterAll
    {
      get { return ResourceManager.GetString("TextFilesFilterAll", resourceCulture); }
    }

    public static string TextFilesFilterAna
    {
      get { return ResourceManager.GetString("TextFilesFilterAna", resourceCulture); }
    }

    public static string TextFilesFilterBmp
    {
      get { return ResourceManager.GetString("TextFilesFilterBmp", resourceCulture); }
    }

    public static string TextFilesFilterCsv
    {
      get { return ResourceManager.GetString("TextFilesFilterCsv", resourceCulture); }
    }

    public static string TextFilesFilterCsv1
    {
      get { return ResourceManager.GetString("TextFilesFilterCsv1", resourceCulture); }
    }

    public static string TextFilesFilterGif
    {
      get { return ResourceManager.GetString("TextFilesFilterGif", resourceCulture); }
    }

    public static string TextFilesFilterJpg
    {
      get { return ResourceManager.GetString("TextFilesFilterJpg", resourceCulture); }
    }

    public static string TextFilesFilterMcd
    {
      get { return ResourceManager.GetString("TextFilesFilterMcd", resourceCulture); }
    }

    public static string TextFilesFilterMes
    {
      get { return ResourceManager.GetString("TextFilesFilterMes", resourceCulture); }
    }

    public static string TextFilesFilterMsl
    {
      get { return ResourceManager.GetString("TextFilesFilterMsl", resourceCulture); }
    }

    public static string TextFilesFilterNcs
    {
      get { return ResourceManager.GetString("TextFilesFilterNcs", resourceCulture); }
    }

    public static string TextFilesFilterPlc
    {
      get { return ResourceManager.GetString("TextFilesFilterPlc", resourceCulture); }
    }

    public static string TextFilesFilterPng
    {
      get { return ResourceManager.GetString("TextFilesFilterPng", resourceCulture); }
    }

    public static string TextFilesFilterPrg
    {
      get { return ResourceManager.GetString("TextFilesFilterPrg", resourceCulture); }
    }

    public static string TextFilesFilterSco
    {
      get { return ResourceManager.GetString("TextFilesFilterSco", resourceCulture); }
    }

    public static string TextFilesFilterTxt
    {
      get { return ResourceManager.GetString("TextFilesFilterTxt", resourceCulture); }
    }

    public static string TextFilesFilterVelretor
    {
      get { return ResourceManager.GetString("TextFilesFilterVelretor", resourceCulture); }
    }

    public static string TextFilesFilterWch
    {
      get { return ResourceManager.GetString("TextFilesFilterWch", resourceCulture); }
    }

    public static string TextImportThisFile
    {
      get { return ResourceManager.GetString("TextImportThisFile", resourceCulture); }
    }

    public static string TextIncorrectData
    {
      get { return ResourceManager.GetString("TextIncorrectData", resourceCulture); }
    }

    public static string TextMenuCancel
    {
      get { return ResourceManager.GetString("TextMenuCancel", resourceCulture); }
    }

    public static string TextMenuOk
    {
      get { return ResourceManager.GetString("TextMenuOk", resourceCulture); }
    }

    public static string TextNotacceptCode
    {
      get { return ResourceManager.GetString("TextNotacceptCode", resourceCulture); }
    }
  }
}
