/*
 * Holds the factory-reset page state: whether the user is an administrator, and the preconditions
 * mapped from the business models. IsResetAllowed is derived from both.
 */
using System.Collections.Generic;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The factory reset page: its preconditions; only an administrator may reset.
    /// </summary>
    public class ResetFactoryDefaultViewModel
    {
        public bool IsAdmin { get; set; }

        public List<FactoryDefaultResetPreconditionViewModel> Preconditions { get; set; } = new List<FactoryDefaultResetPreconditionViewModel>();

        /// <summary>
        /// True only for an administrator whose preconditions are all complied. All returns true on
        /// an empty list, so IsAdmin true with zero preconditions gives true.
        /// </summary>
        public bool IsResetAllowed => IsAdmin && Preconditions.All(p => p.IsConditionComplied);

        public static ResetFactoryDefaultViewModel Create(bool isAdmin, List<FactoryDefaultResetPreconditionModel> preconditions)
        {
            // A null precondition list is mapped as an empty one.
            return new ResetFactoryDefaultViewModel
            {
                IsAdmin = isAdmin,
                Preconditions = MapConfigWebApp.GetMapper().Map<List<FactoryDefaultResetPreconditionModel>, List<FactoryDefaultResetPreconditionViewModel>>(preconditions ?? new List<FactoryDefaultResetPreconditionModel>())
            };
        }
    }
}
