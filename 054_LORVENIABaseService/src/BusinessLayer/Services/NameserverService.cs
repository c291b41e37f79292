/*
 * Thin business layer over the nameserver repository: each method checks its arguments and then
 * delegates. Lookups load the full list and filter it in memory with case-insensitive matching on
 * NameServer and on Description, which holds the interface name. Add gives a blank Description a
 * generated value before storing.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <inheritdoc cref="INameserverService"/>
    public class NameserverService
        : INameserverService
    {
        #region fields

        private readonly INameserverRepository _NameserverRepository;

        #endregion

        #region ctors

        public NameserverService(INameserverRepository nameserverRepository)
        {
            // The constructor fails at once on a null repository, so later calls never meet a null
            // field.
            _NameserverRepository = nameserverRepository ?? throw new ArgumentNullException(nameof(nameserverRepository));
        }

        #endregion

        #region INameserverService

        /// <inheritdoc/>
        public bool FactoryReset()
        {
            return _NameserverRepository.FactoryReset();
        }

        /// <inheritdoc/>
        public NameserverModel[] GetAll()
        {
            return _NameserverRepository.GetAll();
        }

        /// <inheritdoc/>
        public NameserverModel? Get(string dns, string interfaceName)
        {
            // Blank or whitespace-only text is also rejected, and it too raises
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(dns))
            {
                throw new ArgumentNullException(nameof(dns));
            }
            if (string.IsNullOrWhiteSpace(interfaceName))
            {
                throw new ArgumentNullException(nameof(interfaceName));
            }

            // Returns the first match in repository order, or null when nothing matches both the
            // server and the interface name.
            return _NameserverRepository.GetAll()
                                        .FirstOrDefault(s => s.NameServer.Equals(dns, StringComparison.OrdinalIgnoreCase)
                                                          && s.Description.Equals(interfaceName, StringComparison.OrdinalIgnoreCase));
        }

        /// <inheritdoc/>
        public NameserverModel? GetFirst(string interfaceName)
        {
            if (string.IsNullOrWhiteSpace(interfaceName))
            {
                throw new ArgumentNullException(nameof(interfaceName));
            }

            // Picks the entry with the lowest Position for the interface. Example: positions 2, 0,
            // 1 return the one at 0. OrderBy is stable, so equal positions keep repository order.
            return _NameserverRepository.GetAll().Where(n => n.Description.Equals(interfaceName, StringComparison.OrdinalIgnoreCase)).OrderBy(s => s.Position).FirstOrDefault();
        }

        /// <inheritdoc/>
        public NameserverModel Add(NameserverModel dns)
        {
            // A null model or a blank NameServer throws, and nameof gives the parameter name
            // "NameServer" in both cases.
            if (dns == null || string.IsNullOrWhiteSpace(dns.NameServer))
            {
                throw new ArgumentNullException(nameof(dns.NameServer));
            }

            // The model is changed in place before it is stored. Example: Position 3 gives
            // Description "manual3".
            if (string.IsNullOrWhiteSpace(dns.Description))
            {
                // manuell angelegte Nameserver
                dns.Description = $"manual{dns.Position}";
            }

            // Add and Edit both call AddOrEdit; the repository decides whether a new entry is
            // created.
            return _NameserverRepository.AddOrEdit(dns);
        }

        /// <inheritdoc/>
        public NameserverModel Edit(NameserverModel dns)
        {
            if (dns == null || string. IsNullOrWhiteSpace(dns.NameServer))
            {
                throw new ArgumentNullException(nameof(dns.NameServer));
            }

            // Unlike Add, Edit leaves a blank Description as it is.
            return _NameserverRepository.AddOrEdit(dns);
        }

        /// <inheritdoc/>
        public void Delete(NameserverModel dnsModel)
        {
            if (dnsModel == null)
            {
                throw new ArgumentNullException(nameof(dnsModel));
            }

            _NameserverRepository.Delete(dnsModel);
        }

        /// <inheritdoc/>
        public void DeleteAll(string? interfaceName = null)
        {
            // A null interfaceName is passed on unchanged; what it selects is up to the
            // repository.
            _NameserverRepository.DeleteAll(interfaceName);
        }
        #endregion
    }
}
