namespace WelveFen.RALSAVO.Services.Models
{
    /// <summary>
    /// Sample list item kept by the in-memory data store.
    /// </summary>
    public class Item
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
    }
}
