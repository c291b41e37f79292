/*
 * Describes one port action on a module port. It references a ModulPortDefinition by Guid, port
 * number and port description, a PortAktionDefinition by Guid, enum Nr and name, and a
 * GeraeteDefinition by Guid. It also carries the Dauer settings DauerMin, DauerMax and
 * DauerStandard with a DauerTyp, plus a separate int ModulAktionTyp. EingangPortAktionModel refers
 * to records like this through RefIdModulPortAktionDefinition.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class ModulPortAktionDefinition : StandardModel
    {
        /// <summary>
        /// This is an int auto property, unlike RefNrPortAktionDefinition, which uses the
        /// EnumPortAktionTyp enum.
        /// </summary>
        public int ModulAktionTyp { get; set; }

        public ModulPortAktionDefinition()
        {
        }

        ~ModulPortAktionDefinition()
        {
        }

        private Guid _RefIdModulPortDefinition;
        /// <summary>
        /// The port number is stored as an int.
        /// EingangPortAktionErweitertModel.RefPortNrModulPortDefinition has the same name and type.
        /// </summary>
        private int _RefPortNrModulPortDefinition;
        private Guid _RefIdPortAktionDefinition;
        private EnumPortAktionTyp _RefNrPortAktionDefinition;
        private String _RefNamePortAktionDefinition;
        private Guid _RefIdGeraeteDefinition;
        /// <summary>
        /// No check keeps DauerMin &lt;= DauerStandard &lt;= DauerMax. For example, DauerMin 5 with
        /// DauerMax 3 is stored exactly as set.
        /// </summary>
        private int _DauerStandard;
        private int _DauerMin;
        private int _DauerMax;
        /// <summary>
        /// DauerTyp is stored beside the three int Dauer values; how it relates to them is not
        /// decided in this class.
        /// </summary>
        private EnumDauerTyp _DauerTyp;
        private string _RefPortBeschreibungModulPortDefinition;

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

        public Guid RefIdModulPortDefinition
        {
            get
            {
                return _RefIdModulPortDefinition;
            }
            set
            {
                _RefIdModulPortDefinition = value;
            }
        }

        public int RefPortNrModulPortDefinition
        {
            get
            {
                return _RefPortNrModulPortDefinition;
            }
            set
            {
                _RefPortNrModulPortDefinition = value;
            }
        }

        public Guid RefIdGeraeteDefinition
        {
            get
            {
                return _RefIdGeraeteDefinition;
            }
            set
            {
                _RefIdGeraeteDefinition = value;
            }
        }

        public int DauerStandard { 
            get
            {
                return _DauerStandard;
            }
            set
            {
                _DauerStandard = value;
            }
        }

        public int DauerMin
        {
            get
            {
                return _DauerMin;
            }
            set
            {
                _DauerMin = value;
            }
        }

        public int DauerMax
        {
            get
            {
                return _DauerMax;
            }
            set
            {
                _DauerMax = value;
            }
        }

        public EnumDauerTyp DauerTyp
        {
            get
            {
                return _DauerTyp;
            }
            set
            {
                _DauerTyp = value;
            }
        }

        public string RefPortBeschreibungModulPortDefinition
        {
            get
            {
                return _RefPortBeschreibungModulPortDefinition;
            }
            set
            {
                _RefPortBeschreibungModulPortDefinition = value;
            }
        }
    }
}
