namespace EasySaver
{
    using System.Windows.Controls;

    /// <summary>
    /// The recommended-products panel; its data context is the panel's EasySaverViewModel.
    /// </summary>
    public class RecommendedProducts : UserControl
    {
    }
}
