/*
 * Abstract base for the sysinfo screens. It sets a 30-second timeout that returns to the home form
 * and writes name/value list rows as QML replacements. Its OnShow turns on the busy indicator and
 * blanks rows 0 to 6. Derived forms call base.OnShow first and then fill the rows they need.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using System;
using System.Collections.Generic;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    public abstract class SysinfoQMLForm : BLDefaultQMLForm
    {
        #region Constructor

        public SysinfoQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration, string formName)
            : base(baseService, configuration, formName)
        {
            // Every sysinfo form gets 30 seconds; when it runs out, OnShowTimeoutElapsed below
            // shows the home form.
            _TimeoutSeconds = 30;
        }

        #endregion

        #region Protected Methods

        protected override void OnShowTimeoutElapsed()
        {
            ShowHomeForm();
        }

        /// <summary>
        /// Writes one row as two replacements: index 2 gives the keys "{QmlId}_li2_name" and
        /// "{QmlId}_li2_value". A negative index throws, and null name or value becomes an empty
        /// string; no upper limit is checked.
        /// </summary>
        protected void SetListElementReplacement(int index, string name, string value)
        {
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            if (name == null)
            {
                name = string.Empty;
            }

            if (value == null)
            {
                value = string.Empty;
            }

            SetShowReplacement($"{QmlId}_li{index}_name", name);
            SetShowReplacement($"{QmlId}_li{index}_value", value);
        }

        protected override void OnShow(Dictionary<string, object> para = null)
        {
            // handled

            ShowIsBusy(true);

            // Seven rows, indexes 0 to 6, matching the highest row index the derived forms write.
            for (int i = 0; i < 7; i++)
            {
                SetListElementReplacement(i, string.Empty, string.Empty);
            }
        }

        #endregion
    }
}
