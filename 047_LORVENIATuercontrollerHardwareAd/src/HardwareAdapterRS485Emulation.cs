/*
 * Stands in for the RS485 hardware adapter by answering its hardware queries with fixed values
 * instead of reading a bus. It reports a controller with two buses and one card-reader device per
 * queried bus. On start it builds the module configuration from a single device at address "1.2".
 * Event callback setup and teardown do nothing.
 */
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

namespace LORVENIA.Tuercontroller.HardwareAdapter.RS485.Adapter
{
	public class HardwareAdapterRS485Emulation : HardwareAdapterRS485
	{
		public HardwareAdapterRS485Emulation(ITransponderEinstellungenService transponderEinstellungenService, IEreignisModelFactory ereignisModelFactory, ISystemconfigGetHandler systemconfigGetHandler) : base(transponderEinstellungenService, ereignisModelFactory, systemconfigGetHandler)
		{
		}

		protected override ControllerInfoHalModel GetControllerHardwareInfo()
		{
			return new ControllerInfoHalModel
			{
				BusMaxCount = 2
			};
		}

		public override HardwareAdapterLibVersionModel GetLibVersion()
		{
			return new HardwareAdapterLibVersionModel
			{
				Name = nameof(HardwareAdapterRS485Emulation),
				Version = "Test"
			};
		}

		/// <summary>
		/// Whatever busNo is passed, the result carries that number as its address and lists one
		/// device at address 2. For example, busNo 1 and busNo 2 each report that same device.
		/// </summary>
		protected override BusInfoHalModel GetHWInfoBusDevices(int busNo)
		{
			var binfo = new BusInfoHalModel();
			binfo.Address = busNo;

			var deviceInfo = new DeviceInfoHalModel
			{
				Address = 2,
				HasKeyboard = false,
				Type = DeviceHalTypeEnum.BusmodulRENBETIX485,
				ReaderType = ReaderHalTypeEnum.MifareDesfireEV1,
				Quality = 70,
			};
			binfo.Devices = [deviceInfo];
			return binfo;
		}

		/// <summary>
		/// Stores the configuration in the inherited _ModuleConfigurationHalModel field.
		/// </summary>
		protected override void OnStart()
		{
			var geraeteListe = new[]
			{
				new Tuercontroller.Service.BusinessLayer.Services.TuerController.HardwareGeraeteModel
				{
					Geraet = new Service.BusinessLayer.Interface.GeraeteModel()
					{
						Adresse = "1.2",
					},
				}
			};
			_ModuleConfigurationHalModel = CreateStartModuleConfigurationModel(geraeteListe);
		}

		/// <summary>
		/// Left empty, so no event callbacks are registered.
		/// </summary>
		protected override void InitEreignisCallback()
		{
		}

		protected override void DeinitEreignisCallback()
		{

		}
	}
}
