/*
 * View model for a feature comparison dialog that sets a fixed title when constructed and exposes
 * three read-only purchase link strings, two for editions and one for an upgrade, each returning a
 * constant.
 */
namespace AlraVia.GuiTier.Promotion
{
    public sealed class EditionComparisonChartDlgViewModel : BaseViewModel
    {
        public EditionComparisonChartDlgViewModel()
        {
            Title = "Feature Comparison Chart";
        }

        public string BuyIsidorUrl
        {
            get { return "http://www.vendor.example/purchase_isidor_in_app_1_0.html"; }
        }

        public string BuyDiderotUrl
        {
            get { return "http://www.vendor.example/purchase_diderot_in_app_1_0.html"; }
        }

        public string BuyUpgradeUrl
        {
            get { return "http://www.vendor.example/purchase_upgrade_in_app_1_0.html"; }
        }
    }
}
