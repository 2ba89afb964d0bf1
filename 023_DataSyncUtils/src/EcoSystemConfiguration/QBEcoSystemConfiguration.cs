/*
 * Exposes one shared instance with three read-only boolean switches, EcoSystemEnableInESI,
 * EcoSystemEnableInUpgrade and EcoSystemEnableInCatchAll, each a public getter over a backing
 * field.
 */
namespace EcoSystemConfiguration
{
    public class QBEcoSystemConfiguration
    {
        /// <summary>
        /// Created during type initialization; Instance returns this same object on every call.
        /// </summary>
        private static readonly QBEcoSystemConfiguration m_QBEcoSystemConfiguration = new QBEcoSystemConfiguration();

        public static QBEcoSystemConfiguration Instance()
        {
            return m_QBEcoSystemConfiguration;
        }

        private bool m_ecoSystemEnableInESI;
        private bool m_ecoSystemEnableInUpgrade;
        private bool m_ecoSystemEnableInCatchAll;

        /// <summary>
        /// The setters are private, so only code in this class can change the switches; until then
        /// each holds the default false.
        /// </summary>
        public bool EcoSystemEnableInESI
        {
            get
            {
                return m_ecoSystemEnableInESI;
            }
            private set
            {
                m_ecoSystemEnableInESI = value;
            }
        }
        public bool EcoSystemEnableInUpgrade
        {
            get
            {
                return m_ecoSystemEnableInUpgrade;
            }
            private set
            {
                m_ecoSystemEnableInUpgrade = value;
            }
        }
        public bool EcoSystemEnableInCatchAll
        {
            get
            {
                return m_ecoSystemEnableInCatchAll;
            }
            private set
            {
                m_ecoSystemEnableInCatchAll = value;
            }
        }
    }
}
