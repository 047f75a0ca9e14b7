/*
 * A document type lookup item that adds an allocation code and a flag marking it as required.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class DocumentType : BaseItemModel
    {
        public string AllocationCode { get; set; }
        public bool IsRequired { get; set; }
    }
}
