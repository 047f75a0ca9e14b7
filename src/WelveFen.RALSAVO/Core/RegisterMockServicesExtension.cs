/*
 * Binds the app's data-service interfaces to mock implementations in the Prism container. Several
 * of these interfaces are also bound by RegisterServices: settings, account, location, project,
 * phase/building, block/floor and inventory unit. Which binding is used therefore depends on which
 * registration method the app calls.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Mocks;
using WelveFen.RALSAVO.Services.Models;
using Prism.Ioc;

namespace WelveFen.RALSAVO.Core
{
    public static class RegisterMockServicesExtension
    {
        /// <summary>
        /// Mock set for running without the backend. Every entry is transient except settings and
        /// the item store, singletons so saved values and items persist for the app's life.
        /// </summary>
        public static void RegisterMockServices(this IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterSingleton<IDataStore<Item>, MockDataStore>();
            containerRegistry.Register<IPaymentModeService, MockPaymentModeService>();
            containerRegistry.Register<IBillsPaymentBankService, MockBillsPaymentBankService>();
            containerRegistry.Register<ISellerService, MockSellerService>();
            containerRegistry.Register<ISalesOfficeService, MockSalesOfficeService>();
            containerRegistry.Register<IDocumentService, MockDocumentService>();
            containerRegistry.Register<IFinancingSchemeService, MockFinancingSchemeService>();
            // Inventory units are transient here but a singleton in RegisterServices. Any data a
            // mock instance keeps lasts only as long as that one resolved object.
            containerRegistry.Register<IInventoryUnitService, MockInventoryUnitService>();
            containerRegistry.Register<ILocationService, MockLocationService>();
            containerRegistry.Register<IProjectService, MockProjectService>();
            containerRegistry.Register<IPhaseBuildingService, MockPhaseBuildingService>();
            // The block/floor/cluster interface is served by MockBlockFloorService, so a search
            // for the interface name will not find this class.
            containerRegistry.Register<IBlockFloorClusterService, MockBlockFloorService>();
            containerRegistry.Register<ILotUnitService, MockLotUnitService>();
            containerRegistry.RegisterSingleton<ISettingsService, MockSettingsService>();
            containerRegistry.Register<IAccountService, MockAccountService>();
            containerRegistry.Register<IUserService, MockUserService>();
        }
    }
}
