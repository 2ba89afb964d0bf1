/*
 * Lazily creates one shared SolreTecLogger on its first call, sets its app token, database id and
 * table id, and returns it afterwards.
 */
namespace OLB_Workflow.WPF.Model
{
    public class SolreTecLoggerFactory
    {
        private static SolreTecLogger _obj;

		public static SolreTecLogger GetSolreTecLogger()
		{

			if (_obj == null)
			{
				_obj = new SolreTecLogger();
				_obj.AppToken = "APP_TOKEN_PLACEHOLDER";
				_obj.DBId = "DB_ID_PLACEHOLDER";
				_obj.OLBWorkflowTableId = "TABLE_ID_PLACEHOLDER";
			}
			return _obj;
		}
    }
}
