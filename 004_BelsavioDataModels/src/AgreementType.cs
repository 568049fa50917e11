/*
 * Two agreement states: Agreement is 0 and NeedReAgreement is 1.
 */
namespace Belsavio.DataModels
{
    public enum AgreementType
    {
        Agreement,
        NeedReAgreement,
    }
}
