using System;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;

/// <summary>
/// Interface for IUserInterfaceStyleParameterService.
/// </summary>
public interface IUserInterfaceStyleParameterService
{
    /// <summary>
    /// Get User Interface Parameter.
    /// </summary>
    /// <returns>Found UserInterfaceStyleParameterModel</returns>
    UserInterfaceStyleParameterModel Get();

    /// <summary>
    /// Edit User-Interface Style Parameter by Device.
    /// </summary>
    /// <param name="editRequestModel">Edit-Model User-Interface Style Parameter.</param>
    /// <returns>Edited UserInterfaceStyleParameter.</returns>
    UserInterfaceStyleParameterModel EditByDevice(
        UserInterfaceStyleParameterEditByDeviceRequestModel editRequestModel
    );

    /// <summary>
    /// Edit User-Interface Style Parameter by CorporateDesign.
    /// </summary>
    /// <param name="editRequestModel">Edit-Model User-Interface Style Parameter.</param>
    /// <returns>Edited UserInterfaceStyleParameter.</returns>
    UserInterfaceStyleParameterModel EditByCorporateDesign(
        UserInterfaceStyleParameterEditByCorporateDesignRequestModel editRequestModel
    );

    /// <summary>
    /// Update the loaded icons set.
    /// </summary>
    /// <param name="enumIconCollection">Icons enumIconCollection.</param>
    /// <returns>Edited UserInterfaceStyleParameter.</returns>
    UserInterfaceStyleParameterModel EditIconCollection(EnumIconCollectionTypes enumIconCollection);

    /// <summary>
    /// Resets the icon collection to default value.
    /// </summary>
    void ResetIconCollection();

    /// <summary>
    /// Resets the coporate design values.
    /// </summary>
    void Reset(Guid userInterfaceParameterId);
}
