/*
 * Drives a cascading unit search in which Location, Project, Phase/Building, Block/Floor and
 * Lot/Unit are each picked on a separate picker page. Each select command sends the current option
 * list, a CommandName key, a ViewType and a title to the picker. When the picker navigates back,
 * OnNavigatedTo passes the returned parameters to the handler whose key matches CommandName. That
 * handler stores the pick, loads the next level's options from its service using the codes chosen
 * so far, and clears every lower selection. First arrival loads the location and project lists on
 * timers, and GenerateCommand sends the matching available units to DrawerSelectorPage.
 */
using WelveFen.RALSAVO.ViewServices;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Views.DrawerSelectorViews;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;
using Xamarin.Forms;
using Prism.Common;

namespace WelveFen.RALSAVO.ViewModels
{
    public class FilteredSearchPageViewModel : BaseViewModel
    {
        #region Injections
        private readonly IPageDialogService _dialogService;
        private readonly ILocationService _locationService;
        private readonly IProjectService _projectService;
        private readonly IPhaseBuildingService _phaseBuildingService;
        private readonly IBlockFloorClusterService _blockFloorClusterService;
        private readonly ILotUnitService _lotUnitService;
        private IDataStore<Item> _dataStore;
        private IInventoryUnitService _inventoryUnitService;

        /// <summary>
        /// Location selected
        /// </summary>
        private bool _isLocationSelected;
        #endregion

        public FilteredSearchPageViewModel(INavigationService navigationService,
                                           ILoadingPageService loadingPageService,
                                           IPageDialogService dialogService,
                                           ILocationService locationService,
                                           IProjectService projectService,
                                           IPhaseBuildingService phaseBuildingService,
                                           IBlockFloorClusterService blockFloorClusterService,
                                           ILotUnitService lotUnitService,
                                           IInventoryUnitService inventoryUnitService,
                                           IDataStore<Item> dataStore) : base(navigationService, loadingPageService)
        {
            Title = "Filtered Search";
            _dialogService = dialogService;
            _locationService = locationService;
            _projectService = projectService;
            _phaseBuildingService = phaseBuildingService;
            _blockFloorClusterService = blockFloorClusterService;
            _lotUnitService = lotUnitService;
            _dataStore = dataStore;
            _inventoryUnitService = inventoryUnitService;
            ProductSubType = false;
        }

        #region Properties        
        private bool _productSubType;
        /// <summary>
        /// True only from a project pick until the next location pick or clear; the constructor
        /// starts it false.
        /// </summary>
        public bool ProductSubType 
        { 
            get => _productSubType; 
            set => SetProperty(ref _productSubType, value);
        }
        /// <summary>
        /// Locations offered by the Location picker; loaded on first arrival and by ClearCommand.
        /// </summary>
        private IEnumerable<Location> _locations;
        private Location _location;
        public Location Location
        {
            get { return _location; }
            set { SetProperty(ref _location, value); }
        }
        /// <summary>
        /// Projects offered by the Project picker: the full list after first arrival or
        /// ClearCommand, narrowed to one location's projects after a location pick.
        /// </summary>
        private IEnumerable<Project> _projects;
        private Project _project;
        public Project Project
        {
            get { return _project; }
            set { SetProperty(ref _project, value); }
        }
        /// <summary>
        /// Loaded for the picked project; the PhaseBuilding picker opens only once Project is set.
        /// </summary>
        private IEnumerable<PhaseBuilding> _phaseBuildings;
        private PhaseBuilding _phaseBuilding;
        public PhaseBuilding PhaseBuilding
        {
            get { return _phaseBuilding; }
            set { SetProperty(ref _phaseBuilding, value); }
        }
        /// <summary>
        /// Loaded for the picked project and phase/building codes.
        /// </summary>
        private IEnumerable<BlockFloorCluster> _bfcs;
        private BlockFloorCluster _blockFloor;
        public BlockFloorCluster BlockFloor
        {
            get { return _blockFloor; }
            set { SetProperty(ref _blockFloor, value); }
        }

        /// <summary>
        /// Available units for the chosen project, phase/building and block/floor codes, offered by
        /// the Lot/Unit picker.
        /// </summary>
        private IEnumerable<InventoryUnit> _units;
        private InventoryUnit _lotUnit;
        public InventoryUnit LotUnit
        {
            get { return _lotUnit; }
            set { SetProperty(ref _lotUnit, value); }
        }

        /// <summary>
        /// CommandName values sent to the picker and compared on return; the returned CommandName
        /// must equal one of these for any handler in OnNavigatedTo to act.
        /// </summary>
        private class SelectFiltersCommandKeys {
            public const string Location = "Location";
            public const string Project = "Project";
            public const string PhaseBuilding = "Phase/Building";
            public const string BlockFloor = "Block/Floor";
            public const string LotUnit = "Lot/Unit";
            public const string AvailableUnit = "AvailableUnit";
        }
        #endregion

        #region Commands
        private DelegateCommand _selectLocationCommand;
        public DelegateCommand SelectLocationCommand =>
            _selectLocationCommand ?? (_selectLocationCommand = new DelegateCommand(ExecuteLocationCommand));

        private DelegateCommand _selectProjectCommand;
        public DelegateCommand SelectProjectCommand =>
            _selectProjectCommand ?? (_selectProjectCommand = new DelegateCommand(ExecuteProjectCommand));

        private DelegateCommand _selectPhaseBuildingCommand;
        public DelegateCommand SelectPhaseBuildingCommand =>
            _selectPhaseBuildingCommand ?? (_selectPhaseBuildingCommand = new DelegateCommand(ExecutePhaseBuildingCommand));

        private DelegateCommand _selectBlockFloorCommand;
        public DelegateCommand SelectBlockFloorCommand =>
            _selectBlockFloorCommand ?? (_selectBlockFloorCommand = new DelegateCommand(ExecuteBlockFloorCommand));
    
        private DelegateCommand _selectLotUnitCommand;
        public DelegateCommand SelectLotUnitCommand =>
            _selectLotUnitCommand ?? (_selectLotUnitCommand = new DelegateCommand(ExecuteLotUnitCommand));

        private DelegateCommand _clearCommand;
        public DelegateCommand ClearCommand =>
            _clearCommand ?? (_clearCommand = new DelegateCommand(ExecuteClearCommand));

        private DelegateCommand _generateCommand;
        public DelegateCommand GenerateCommand =>
            _generateCommand ?? (_generateCommand = new DelegateCommand(ExecuteGenerateCommand));
        #endregion

        #region Private
        /// <summary>
        /// Picking from Location resets ProductSubType; it becomes true again only after a project
        /// is picked. Backing out of the picker keeps it as it was.
        /// </summary>
        private async void ExecuteLocationCommand()
        {
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("ItemSource", _locations);
            parameters.Add("CommandName", SelectFiltersCommandKeys.Location);
            parameters.Add("ViewType", ViewType.NameView);
            parameters.Add("Title", "Location");
            await NavigationService.NavigateAsync("ItemFilteredSearchPage", parameters);
        }

        /// <summary>
        /// Called only by the clear path and the location-pick path.
        /// </summary>
        private void ExecuteProductSubType()
        {
            ProductSubType = false;
        }

        private async void ExecuteProjectCommand()
        {
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("ItemSource", _projects);
            parameters.Add("CommandName", SelectFiltersCommandKeys.Project);
            parameters.Add("ViewType", ViewType.LongNameView);
            parameters.Add("Title", "Project");
            await NavigationService.NavigateAsync("ItemFilteredSearchPage", parameters);
        }

        private async void ExecutePhaseBuildingCommand()
        {
            // Phase/building options depend on the project code, and OnSelectPhaseBuildingAsync
            // reads Project.Code, so this guard keeps that handler from meeting a null Project.
            if (Project == null)
            {
                await _dialogService.DisplayAlertAsync("", "Please select project.", "OK");
            }
            else
            {
                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("ItemSource", _phaseBuildings);
                parameters.Add("CommandName", SelectFiltersCommandKeys.PhaseBuilding);
                parameters.Add("ViewType", ViewType.LongNameView);
                parameters.Add("Title", "Phase/Building");
                await NavigationService.NavigateAsync("ItemFilteredSearchPage", parameters);
            }
        }

        private async void ExecuteBlockFloorCommand()
        {
            // Same chain: block/floor options and OnSelectBlockFloorAsync need both Project and
            // PhaseBuilding, and PhaseBuilding can only be set after Project.
            if (PhaseBuilding == null)
            {
                await _dialogService.DisplayAlertAsync("", "Please select phase/building.", "OK");
            }
            else
            {
                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("ItemSource", _bfcs);
                parameters.Add("CommandName", SelectFiltersCommandKeys.BlockFloor);
                parameters.Add("ViewType", ViewType.LongNameView);
                parameters.Add("Title", "Block/Floor");
                await NavigationService.NavigateAsync("ItemFilteredSearchPage", parameters);
            }
        }

        private async void ExecuteLotUnitCommand()
        {
            // _units is loaded only after a block/floor pick.
            if (BlockFloor == null)
            {
                await _dialogService.DisplayAlertAsync("", "Please select blook/floor.", "OK");
            }
            else
            {
                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("ItemSource", _units);
                parameters.Add("CommandName", SelectFiltersCommandKeys.LotUnit);
                parameters.Add("ViewType", ViewType.InventoryUnitView);
                parameters.Add("Title", "Lot/Unit");
                await NavigationService.NavigateAsync("ItemFilteredSearchPage", parameters);
            }
        }

        /// <summary>
        /// Returns the page to its first-arrival state. Every selection is cleared and the
        /// unfiltered location and project lists are reloaded, which undoes the narrowing of
        /// _projects done by a location pick. IsBusy stays set until both loads finish.
        /// </summary>
        public async void ExecuteClearCommand()
        {
            IsBusy = true;
            // Later project picks again derive Location from the project.
            _isLocationSelected = false;
            Location = null;
            Project = null;
            PhaseBuilding = null;
            BlockFloor = null;
            LotUnit = null;
            ExecuteProductSubType();

            _locations = await _locationService.GetWithAvailableUnitsAsync();
            _projects = await _projectService.GetWithAvailableUnitsAsync();

            IsBusy = false;
        }

        private async void ExecuteGenerateCommand()
        {
            var _navParam = new NavigationParameters();
            // Unset codes are passed as empty strings. With the required-field check below,
            // Project is always set when results are shown, while an unset phase/building or
            // block/floor is sent as "".
            _navParam.Add("ItemSource", await _inventoryUnitService.GetAvailableUnits(Project?.Code ?? "", PhaseBuilding?.Code ?? "", BlockFloor?.Code ?? ""));
            _navParam.Add("CommandName", SelectFiltersCommandKeys.AvailableUnit);
            _navParam.Add("ViewType", ViewType.AvailableUnitView);
            _navParam.Add("Title", "AvailableUnit");

            // Location and Project are both required; if either is missing, the alert is shown and
            // no navigation happens.
            if (Location == null || Project == null)
            {
                await _dialogService.DisplayAlertAsync("", "The Location and Project fields are required.", "OK");
            }

            if (Location != null && Project != null)
            {
                // Results open in DrawerSelectorPage; no matching unit gives an empty list there.
                await NavigationService.NavigateAsync("DrawerSelectorPage", _navParam);
            }
        }

        #endregion

        /// <summary>
        /// Mode New is the first arrival. Any other mode is treated as a return carrying picker
        /// results and goes through the handlers in turn until one claims its CommandName. The keys
        /// are distinct, so at most one acts, and a return without a matching CommandName changes
        /// nothing.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // Each timer fires once because its callback returns false. After 25 ms IsBusy is
                // set; after 250 ms the location and project lists are loaded, and IsBusy is
                // cleared when both finish.
                Device.StartTimer(TimeSpan.FromMilliseconds(25), SetBusy);
                Device.StartTimer(TimeSpan.FromMilliseconds(250), InitializeFilters);
                return;
            }            

            if (await OnSelectLocationAsync(parameters))
            {
                return;
            }
            if (await OnSelectProjectAsync(parameters))
            {
                return;
            }
            if (await OnSelectPhaseBuildingAsync(parameters))
            {
                return;
            }
            if (await OnSelectBlockFloorAsync(parameters))
            {
                return;
            }
            if (await OnSelectLotUnit(parameters))
            {
                return;
            }
            if (await OpenUnitInfoCommand(parameters))
            {
                return;
            }
        }

        #region Private
        /// <summary>
        /// Returning false stops the Device timer after this single run; the flag change is posted
        /// to the main thread so bindings update there.
        /// </summary>
        private bool SetBusy()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsBusy = true;
            });
            
            return false;
        }

        /// <summary>
        /// Runs once for the same reason; the loads run inside the main-thread lambda, so IsBusy is
        /// cleared only after both lists have arrived.
        /// </summary>
        private bool InitializeFilters()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                _locations = await _locationService.GetWithAvailableUnitsAsync();
                _projects = await _projectService.GetWithAvailableUnitsAsync();

                IsBusy = false;
            });

            return false;
        }

        /// <summary>
        /// Claims the return from DrawerSelectorPage, whose CommandName is AvailableUnit, and ends
        /// the dispatch chain.
        /// </summary>
        private async Task<bool> OpenUnitInfoCommand(INavigationParameters parameters)
        {
            if (parameters.GetValue<string>("CommandName") != SelectFiltersCommandKeys.AvailableUnit)
            {
                return false;
            }

            var selectedItem = parameters.GetValue<InventoryUnit>("SelectedItem");
            return true;
        }

        /// <summary>
        /// Narrows _projects to the chosen location by its Name and marks the location as picked.
        /// It then clears the project and every level below it, since those were chosen under the
        /// previous location.
        /// </summary>
        private async Task<bool> OnSelectLocationAsync(INavigationParameters parameters)
        {
            if (parameters.GetValue<string>("CommandName") != SelectFiltersCommandKeys.Location)
            {
                return false;
            }

            Location = parameters.GetValue<Location>("SelectedItem");

            IsBusy = true;

            _projects = await _projectService.GetWithAvailableUnitsByLocationAsync(Location.Name);
            _isLocationSelected = true;

            Project = null;
            PhaseBuilding = null;
            BlockFloor = null;
            LotUnit = null;
            ExecuteProductSubType();
            
            IsBusy = false;
            return true;
        }

        private async Task<bool> OnSelectProjectAsync(INavigationParameters parameters)
        {
            if (parameters.GetValue<string>("CommandName") != SelectFiltersCommandKeys.Project)
            {
                return false;
            }

            IsBusy = true;

            Project = parameters.GetValue<Project>("SelectedItem");
            // Without an explicit location pick, Location is filled with a new object holding only
            // the project's Location name, so the required-field check in GenerateCommand passes;
            // an explicit pick is kept unchanged.
            if (!_isLocationSelected)
            {
                Location = new Location { Name = Project.Location };                
            }
            ProductSubType = true;

            // Phase/building options for this project; lower selections are cleared because they
            // belonged to the previous project.
            _phaseBuildings = await _phaseBuildingService.GetWithAvailableUnitsAsync(Project.Code);
            PhaseBuilding = null;
            BlockFloor = null;
            LotUnit = null;

            IsBusy = false;
            return true;
        }

        private async Task<bool> OnSelectPhaseBuildingAsync(INavigationParameters parameters)
        {
            if (parameters.GetValue<string>("CommandName") != SelectFiltersCommandKeys.PhaseBuilding)
            {
                return false;
            }

            IsBusy = true;

            PhaseBuilding = parameters.GetValue<PhaseBuilding>("SelectedItem");

            // Uses the earlier project together with this phase/building; the Project guard in
            // ExecutePhaseBuildingCommand ensures Project is set.
            _bfcs = await _blockFloorClusterService.GetWithAvailableUnitsAsync(Project.Code, PhaseBuilding.Code);
            BlockFloor = null;
            LotUnit = null;

            IsBusy = false;
            return true;
        }

        private async Task<bool> OnSelectBlockFloorAsync(INavigationParameters parameters)
        {
            if (parameters.GetValue<string>("CommandName") != SelectFiltersCommandKeys.BlockFloor)
            {
                return false;
            }

            IsBusy = true;

            BlockFloor = parameters.GetValue<BlockFloorCluster>("SelectedItem");

            // Units under all three chosen codes; this is the list the Lot/Unit picker will show.
            _units = await _inventoryUnitService.GetAvailableUnits(Project.Code, PhaseBuilding.Code, BlockFloor.Code);
            LotUnit = null;

            IsBusy = false;
            return true;
        }

        /// <summary>
        /// Last level: stores the unit, with nothing further to load or clear.
        /// </summary>
        private async Task<bool> OnSelectLotUnit(INavigationParameters parameters)
        {
            if (parameters.GetValue<string>("CommandName") != SelectFiltersCommandKeys.LotUnit)
            {
                return false;
            }

            LotUnit = parameters.GetValue<InventoryUnit>("SelectedItem");
            return true;
        }

        #endregion
    }
}
