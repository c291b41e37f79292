// Namespaces the files of this assembly use without importing them.
global using AutoMapper;
global using log4net;
global using Unity;
global using Microsoft.EntityFrameworkCore;
global using LORVENIA.Interfaces.BusinessLayer.Interfaces;
global using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
global using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
global using LORVENIA.Base.Service.BusinessLayer.Interfaces;
global using LORVENIA.Base.Service.DBContext.Base;
global using LORVENIA.Base.Service.DBContext.Configuration;
global using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
global using LORVENIA.Base.Service.Extensions;
global using LORVENIA.Base.Service.Globals;
global using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
global using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
global using LORVENIA.Base.Service.Resources;
global using RENBETIX.Core.BusinessLayer;
