/*
 * Contract that lists the preconditions for a factory reset and puts the device into its factory
 * default state.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System.Collections.Generic;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IFactoryDefaultService
    {
        List<FactoryDefaultResetPreconditionModel> GetFactoryDefaultResetPreconditions();

        void SetDeviceToFactoryDefault();
    }
}
