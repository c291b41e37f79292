/*
 * Describes one port action permitted for an Eingang definition, the element type of
 * EingangDefinition.EingangPortaktionDefinitionen. It references the port action definition three
 * ways: by Guid, by enum Nr and by name. It also adds Sortierung and the counts MinAnzahl,
 * MaxAnzahl and AutomappingAnzahl. The properties accept any values, so the class does not enforce
 * MinAnzahl being at most MaxAnzahl.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class EingangPortAktionDefinition : StandardModel
    {
        public EingangPortAktionDefinition()
        {
        }

        /// <summary>
        /// This is a Guid reference to an EingangDefinition. Unlike the other properties in this
        /// class, it is an auto property with no explicit backing field.
        /// </summary>
        public Guid RefIdEingangDefinition { get; set; }

        ~EingangPortAktionDefinition()
        {
        }

        private Guid _RefIdPortAktionDefinition;
        private EnumPortAktionTyp _RefNrPortAktionDefinition;
        private String _RefNamePortAktionDefinition;
        /// <summary>
        /// The counts are plain ints that default to 0, so an unset MaxAnzahl reads as 0.
        /// </summary>
        private int _MinAnzahl;
        private int _MaxAnzahl;
        private int _Sortierung;
        private int _AutomappingAnzahl;

        public Guid RefIdPortAktionDefinition
        {
            get
            {
                return _RefIdPortAktionDefinition;
            }
            set
            {
                _RefIdPortAktionDefinition = value;
            }
        }
        
        public EnumPortAktionTyp RefNrPortAktionDefinition
        {
            get
            {
                return _RefNrPortAktionDefinition;
            }
            set
            {
                _RefNrPortAktionDefinition = value;
            }
        }

        public String RefNamePortAktionDefinition
        {
            get
            {
                return _RefNamePortAktionDefinition;
            }
            set
            {
                _RefNamePortAktionDefinition = value;
            }
        }

        public int Sortierung
        {
            get
            {
                return _Sortierung;
            }
            set
            {
                _Sortierung = value;
            }
        }

        public int AutomappingAnzahl 
        { 
            get
            {
                return _AutomappingAnzahl;
            }
            set
            {
                _AutomappingAnzahl = value;
            }
        }

        public int MaxAnzahl 
        { 
            get
            {
                return _MaxAnzahl;
            }
            set
            {
                _MaxAnzahl = value;
            }
        }

        public int MinAnzahl 
        {
            get
            {
                return _MinAnzahl;
            }
            set
            {
                _MinAnzahl = value;
            }
        }
    }
}
