namespace DocCenterUI.ViewModel
{
    /// <summary>
    /// The texts of the Doc Center's recommendation panel (R: the recommended service, A: the
    /// alternative), as the host fills them.
    /// </summary>
    public class DocRecommendation
    {
        public string HeaderTitle { get; set; }
        public string HeaderSubTitle { get; set; }
        public string RTitle { get; set; }
        public string RTitleAction { get; set; }
        public string RSuggestion { get; set; }
        public string RUsageInterpretation { get; set; }
        public string RUsageInterpretation_Visibility { get; set; }
        public string RUsageInterpretation_Height { get; set; }
        public string RBulletText1 { get; set; }
        public string RBulletText2 { get; set; }
        public string RBulletText3 { get; set; }
        public string RAction { get; set; }
        public string RButtonText { get; set; }
        public string RButtonLabelText { get; set; }
        public string ATitleAction { get; set; }
        public string ATitle { get; set; }
        public string ABulletText1 { get; set; }
        public string ABulletText2 { get; set; }
        public string ABulletText3 { get; set; }
        public string AAction { get; set; }
        public string AButtonText { get; set; }
        public string AButtonLabelText { get; set; }
        public string RUsageStatistics_OD { get; set; }
        public string RUsageStatistics_SD { get; set; }
    }
}
