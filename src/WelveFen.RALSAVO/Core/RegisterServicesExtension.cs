/*
 * Registers the app's real data and view services with the Prism container. Each one is either
 * transient, built anew on every resolve, or a singleton, built once and shared for the life of
 * the container. The lifetime chosen decides whether state held inside a service survives between
 * pages.
 */
using WelveFen.RALSAVO.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Mocks;
using WelveFen.RALSAVO.ViewServices;
using Prism.Ioc;

namespace WelveFen.RALSAVO.Core
{
    public static class RegisterServicesExtension
    {
        public static void RegisterServices(this IContainerRegistry containerRegistry)
        {
            // Settings and secure settings are singletons, so every page reads and writes the same
            // instance and sees values stored by any other page.
            containerRegistry.RegisterSingleton<ISettingsService, SettingsService>();
            containerRegistry.RegisterSingleton<ISecureSettingService, SecureSettingService>();
            containerRegistry.Register<IAccountService, AccountService>();
            containerRegistry.Register<ILocationService, LocationService>();
            containerRegistry.Register<IProjectService, ProjectService>();
            containerRegistry.Register<IPhaseBuildingService, PhaseBuildingService>();
            containerRegistry.Register<IBlockFloorClusterService, BlockFloorClusterService>();

            // The property, inventory, contract, compliance, contact, turnover-fee, payment,
            // balance, admin and loading services are singletons. Any data they cache lives until
            // the app ends and is shared by all view models that resolve them.
            containerRegistry.RegisterSingleton<IPropertyService, PropertyService>();
            containerRegistry.RegisterSingleton<IInventoryUnitService, InventoryUnitService>();
            containerRegistry.RegisterSingleton<IContractDetailsService, ContractDetailsService>();
            containerRegistry.RegisterSingleton<IDocumentComplianceService, DocumentComplianceService>();
            containerRegistry.RegisterSingleton<IFLIContactInfoService, MockLANVENOContactInfoService>();
            // Look-up, resources and PDC services are transient, so nothing held in one resolved
            // instance carries over to the next.
            containerRegistry.Register<ILookUpService, LookUpService>();
            containerRegistry.RegisterSingleton<ITurnoverFeeService, TurnoverFeeService>();
            containerRegistry.Register<IResourcesService, ResourcesService>();
            containerRegistry.RegisterSingleton<IPaymentSummaryService, PaymentSummaryService>();
            containerRegistry.RegisterSingleton<IOutstandingBalanceService, OutstandingBalanceService>();
            containerRegistry.RegisterSingleton<IAdminService, AdminService>();
            containerRegistry.Register<IPDCService, PDCService>();
            containerRegistry.RegisterSingleton<ILoadingPageService, LoadingPageService>();
        }
    }
}
