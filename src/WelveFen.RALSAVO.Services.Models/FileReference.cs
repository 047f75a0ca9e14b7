/*
 * Pairs a file name with the file's raw bytes.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class FileReference
    {
        public string FileName { get; set; }
        public byte[] Data { get; set; }
    }
}
