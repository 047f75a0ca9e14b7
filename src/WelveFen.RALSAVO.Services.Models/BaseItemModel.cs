/*
 * A code-and-name pair that several lookup models here derive from; both properties are virtual,
 * so subclasses can override them.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class BaseItemModel
    {
        public virtual string Code { get; set; }
        public virtual string Name { get; set; }
    }
}
