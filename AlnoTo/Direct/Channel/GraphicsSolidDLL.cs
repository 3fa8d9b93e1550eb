using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    class GraphicsSolidDLL
    {
        /// <summary>
        /// Koordinaten aus dem Puffer holen
        /// </summary>
        /// <param name="ch">NC-Kanal (0...)</param>
        /// <param name="Coords">Variable, in der die Koordinaten aus dem Puffer übergeben werden</param>
        /// <returns>true falls eine Koordinate aus dem Puffer geholt werden konnte, sonst false</returns>
        [DllImport("NCTrtCh.dll", EntryPoint = "GetGraphVectorSolid")]
        public static extern byte GetGraphVectorSolid(int ch, ref GraphicsLine.CGraphVector Coords);

        /// <summary>
        /// Puffer löschen
        /// </summary>
        /// <param name="ch">NC-Kanal (0...)</param>
        /// <returns>RC</returns>
        [DllImport("NCTrtCh.dll", EntryPoint = "ClearGraphBuffSolid")]
        public static extern byte ClearGraphBuffSolid(int ch);
    }
}
