// Stand-in for Prism.DryIoc.Forms (not served here): the application base that App.xaml names. The
// container behind it is Microsoft.Extensions.DependencyInjection (see Prism.Forms), not DryIoc.
namespace Prism.DryIoc
{
    public abstract class PrismApplication : PrismApplicationBase
    {
        protected PrismApplication(IPlatformInitializer initializer = null) : base(initializer)
        {
        }
    }
}
