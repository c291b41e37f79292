/*
 * Declares transponder settings: read and edit them all as arrays, and convert raw transponder
 * data text for a given transponder type.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{

    public interface ITransponderEinstellungenService
    {
        TransponderEinstellungenModel[] GetAll();
        TransponderEinstellungenModel[] EditAll(TransponderEinstellungenModel[] editModels);

        string ConvertTransponderData(EnumTransponderTyp transponderTyp, string data);

        /// <summary>
        /// This overload also takes an explicit settings array; the other one takes only the type
        /// and the data.
        /// </summary>
        string ConvertTransponderData(TransponderEinstellungenModel[] transponderEinstellungenModels, EnumTransponderTyp transponderTyp, string data);
    }
}
