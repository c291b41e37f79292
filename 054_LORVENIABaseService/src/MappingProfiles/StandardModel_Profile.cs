using AutoMapper;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.MappingProfiles
{
	/// <summary>
	/// The base members (Id, LastChange, LastModifier, Comment) that the derived maps include, between
	/// the models and the database rows, the event rows and the file entries.
	/// </summary>
	public class StandardModel_Profile : Profile
	{
		public StandardModel_Profile()
		{
			CreateMap<DBDefaultModel, StandardModel>().ReverseMap();
			CreateMap<StandardModel, LORVENIA.Base.Service.DBContext.Events.Entities.DefaultEntity>().ReverseMap();
			CreateMap<StandardEntry, StandardModel>()
				.ForMember(dest => dest.MandantToken, opts => opts.Ignore())
				.ReverseMap();
		}
	}
}
