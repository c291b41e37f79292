using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Helpers
{
    public static class EnumHelper
    {
        /// <summary>
        /// One item per value of the enum (aliases of a value are listed once), text and value its name.
        /// </summary>
        public static IEnumerable<SelectListItem> ConvertEnumToSelectListItems<T>() where T : struct, Enum
        {
            return Enum.GetValues<T>().Distinct().Select(e => new SelectListItem { Text = e.ToString(), Value = e.ToString() }).ToList();
        }
    }
}
