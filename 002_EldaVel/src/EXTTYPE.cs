namespace EldaVel
{
    /// <summary>
    /// The values run 0 to 12, and ETC is also the name GetExt returns for an unknown extension.
    /// </summary>
    public enum EXTTYPE
    {
        DOC=0,
        XLS=1,
        XLSX=2,
        TXT=3,
        PPT=4,
        PPTX=5,
        FLD=6,
        PDF=7,
        XML=8,
        MP3=9,
        PNG=10,
        ETC=11,
        JPG=12
    }

}
