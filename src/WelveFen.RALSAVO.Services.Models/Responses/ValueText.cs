/*
 * Pairs a Value string with a Text string as plain data only.
 */
namespace WelveFen.RALSAVO.Services.Models.Responses
{
    public class ValueText
    {
        public string Value { get; set; }

        public string Text { get; set; }
    }
}
