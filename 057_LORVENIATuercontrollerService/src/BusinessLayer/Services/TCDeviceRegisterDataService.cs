/*
 * Answers device register reset requests by reporting success, without reading or changing any
 * stored data.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;
using System.Reflection;
using LORVENIA.Base.Service.Globals;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services
{
    public class TCDeviceRegisterDataService : ITCDeviceRegisterDataService
    {
		//Members
		private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

		public TCDeviceRegisterDataService(ISystemService systemService)
        {
		}

        public bool Reset()
        {
            return true;
        }
    }
}
