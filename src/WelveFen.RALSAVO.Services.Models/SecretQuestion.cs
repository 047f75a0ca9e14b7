/*
 * A secret question lookup item that adds a string Id beside the inherited Code and Name.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class SecretQuestion : BaseItemModel
    {
        public string Id { get; set; }
    }
}
