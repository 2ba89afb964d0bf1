/*
 * Defines lowercase string constants that name product editions, with no behavior of its own; most
 * "Bel"-prefixed values are "bel" joined to an unprefixed value, as with "belretail".
 */
namespace OnlineBackup.QB_Comm
{
    internal class QBSkus
    {
        /// <summary>
        /// Because these are const, their values are compiled into each caller, so changing one
        /// means rebuilding those callers.
        /// </summary>
        public const string FenriVexPro = "pro";

        public const string FenriVexBasic = "basic";

        public const string Accountant = "accountant";

        public const string SuperPro = "superpro";

        public const string Contractor = "contractor";

        public const string BelContractor = "belcontractor";

        public const string Bel = "bel";

        /// <summary>
        /// Unlike most "Bel" values, this is not "bel" plus "accountant", so building names by
        /// concatenation would not produce it.
        /// </summary>
        public const string BelAccountant = "belacct";

        public const string Nonprofit = "nonprofit";

        public const string BelNonprofit = "belnonprofit";

        public const string Wholesale = "wholesale";

        public const string BelWholesale = "belwholesale";

        public const string Retail = "retail";

        public const string BelRetail = "belretail";

        /// <summary>
        /// Distinct from FenriVexPro, whose value is the shorter "pro"; the two strings never
        /// compare equal.
        /// </summary>
        public const string Professional = "professional";

        public const string BelProfessional = "belprofessional";

        public const string AtomLimited = "atomlimited";

        public const string Atom = "atom";

        public const string Neutron = "neutron";

        public const string MasNeutron = "masneutron";
    }
}
