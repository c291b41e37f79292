using AutoMapper;
using RENBETIX.Extensions.ZK.Abstracts.Enums;
using RENBETIX.Extensions.ZW.Abstracts.Enums;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Models.SystemInfo;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using Microsoft.AspNetCore.Mvc.Rendering;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Configuration
{
    /// <summary>
    /// Mappings der Model Klassen von Business zu WebApp und umgekehrt
    /// </summary>
    public static partial class MapConfigWebApp
    {        
    }
}
