namespace WelveFen.RALSAVO.Services.Models
{
    /// <summary>
    /// Pairs a document type with its file. The class name is spelled differently from its file
    /// name, so use the class name when referring to it.
    /// </summary>
    public class DocumentAttachement
    {
        public DocumentType DocumentType { get; set; }
        public FileReference FileReference { get; set; }
    }
}
