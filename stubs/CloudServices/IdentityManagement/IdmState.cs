// Stand-in IdentityManagement service: the in-memory state (the services of the mandant by category, the MATs of
// the devices). Seeds come from the settings IdentityManagement:Services / :Mats and Mandant:Token.

using System.Collections.Concurrent;
using CloudServices.Authentication;
using CloudServices.Common;
using IdentityManagement.Service.NSwag;

namespace CloudServices.IdentityManagement
{
    public class IdmState : IStandInState
    {
        private readonly ConcurrentDictionary<string, IdmDeviceIdentityModelV2> _Mats = new();
        private readonly ConcurrentDictionary<string, string> _MatMandant = new();
        private readonly AuthenticationState _Authentication;

        public IdmState(IConfiguration configuration, AuthenticationState authentication)
        {
            _Authentication = authentication;
            MandantToken = configuration["Mandant:Token"];
            Services = configuration.GetSection("IdentityManagement:Services").Get<IdmServiceModel[]>() ?? [];
            foreach (var seed in configuration.GetSection("IdentityManagement:Mats").GetChildren())
                AddMat(new IdmRequestMAT { MATToken = seed["MATToken"], AccessToken = seed["Key"], Description = seed["Description"] }, MandantToken);
        }

        /// <summary>The one mandant of this stand-in.</summary>
        public string MandantToken { get; }

        /// <summary>The configured services; their ConnectionUrl is this host's own URL.</summary>
        public IdmServiceModel[] Services { get; }

        public IdmDeviceIdentityModelV2 GetMat(string matToken) => matToken != null && _Mats.TryGetValue(matToken, out var m) ? m : null;

        public string GetMatMandant(string matToken) => _MatMandant.TryGetValue(matToken, out var m) ? m : null;

        public IdmDeviceIdentityModelV2 FindMatByAuthentication(string entryToken) => _Mats.Values.FirstOrDefault(m => m.RefToken_Authentication == entryToken);

        /// <summary>Null when the token is taken.</summary>
        public IdmDeviceIdentityModelV2 AddMat(IdmRequestMAT request, string mandantToken)
        {
            var mat = new IdmDeviceIdentityModelV2
            {
                IdentityToken = request.MATToken,
                MandantToken = mandantToken,
                MATType = request.MATType,
                ExternalToken = NullIfEmpty(request.ExternalToken),
                Description = request.Description,
                RefToken_Authentication = _Authentication.AddEntry(request.AccessToken, mandantToken)
            };
            if (!_Mats.TryAdd(mat.IdentityToken, mat))
            {
                _Authentication.RemoveEntry(mat.RefToken_Authentication);
                return null;
            }
            _MatMandant[mat.IdentityToken] = mandantToken;
            return mat;
        }

        /// <summary>Sets a new secret and the given fields; null when no MAT has the token.</summary>
        public IdmDeviceIdentityModelV2 EditMat(IdmRequestMAT request)
        {
            var mat = GetMat(request.MATToken);
            if (mat == null)
                return null;
            _Authentication.SetKey(mat.RefToken_Authentication, request.AccessToken);
            mat.MATType = request.MATType ?? mat.MATType;
            mat.ExternalToken = NullIfEmpty(request.ExternalToken);
            mat.Description = request.Description;
            return mat;
        }

        public void DeleteMat(string matToken)
        {
            if (_Mats.TryRemove(matToken, out var mat))
                _Authentication.RemoveEntry(mat.RefToken_Authentication);
            _MatMandant.TryRemove(matToken, out _);
        }

        private static string NullIfEmpty(string value) => string.IsNullOrWhiteSpace(value) ? null : value;
    }
}
