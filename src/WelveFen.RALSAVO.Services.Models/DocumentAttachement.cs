namespace WelveFen.RALSAVO.Services.Models
{
    /// <summary>
    /// Pairs a document type with its file.
    /// </summary>
    public class DocumentAttachement
    {
        public DocumentType DocumentType { get; set; }
        public FileReference FileReference { get; set; }
    }
}
