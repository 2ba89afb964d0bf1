namespace OLB_Workflow
{
    /// <summary>
    /// Data passed to the add-new-name dialog; strNewName carries the result back to the caller.
    /// </summary>
    public class AddNewData
    {
        public string strParentName;
        public string strViewType;
        public string strAddNewRadioButtonDefaultSelection;
        //not for receive from duperator, just for return result to caller
        public string strNewName;
    }

}
