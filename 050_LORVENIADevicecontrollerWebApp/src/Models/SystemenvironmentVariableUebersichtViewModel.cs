/*
 * Builds the list of environment variables, turning each business model into a row view model
 * through SystemenvironmentVariableViewModel.Create.
 */
using System.Linq;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class SystemenvironmentVariableUebersichtViewModel
    {
        public SystemenvironmentVariableViewModel[] Variables { get; set; } = new SystemenvironmentVariableViewModel[0];

        /// <summary>
        /// Gives an overview with an empty variable array.
        /// </summary>
        public static SystemenvironmentVariableUebersichtViewModel Create()
        {
            return new SystemenvironmentVariableUebersichtViewModel();
        }

        public static SystemenvironmentVariableUebersichtViewModel Create(SystemenvironmentVariableModel[] models)
        {
            // A null array gives an empty list. The method group resolves to the overload taking a
            // model, since Select passes one argument.
            return new SystemenvironmentVariableUebersichtViewModel
            {
                Variables = (models ?? new SystemenvironmentVariableModel[0]).Select(SystemenvironmentVariableViewModel.Create).ToArray()
            };
        }
    }
}
