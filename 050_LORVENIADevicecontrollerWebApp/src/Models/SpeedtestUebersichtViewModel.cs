/*
 * Builds the speed test overview from the DataHub services, mapping each service to a row with the
 * shared mapper.
 */
using IdentityManagement.Service.NSwag;
using LORVENIA.Devicecontroller.WebApp.Configuration;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class SpeedtestUebersichtViewModel
    {
        public SpeedtestDataHubViewModel[] DataHubs { get; set; } = new SpeedtestDataHubViewModel[0];

        /// <summary>
        /// Gives an overview with an empty DataHub array.
        /// </summary>
        public static SpeedtestUebersichtViewModel Create()
        {
            return new SpeedtestUebersichtViewModel();
        }

        public static SpeedtestUebersichtViewModel Create(IdmServiceModel[] dataHubServices)
        {
            // A null service array is mapped as an empty one, so DataHubs is never null here.
            return new SpeedtestUebersichtViewModel
            {
                DataHubs = MapConfigWebApp.GetMapper().Map<IdmServiceModel[], SpeedtestDataHubViewModel[]>(dataHubServices ?? new IdmServiceModel[0])
            };
        }
    }
}
