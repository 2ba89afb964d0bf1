/*
 * Keeps one process-wide AgentOLBWorkflow, reached through GetInstance, and routes outside calls
 * to the single UIMasterContorller it holds. RunOLB_Workflow always builds a new controller.
 * RunOLBWPFWorkflow builds one only when none exists, loads the schema and XML into it, then has
 * OlbWorkflowModel load from it and raise a change notice. HandleNotification and HandleDataChange
 * do nothing until a controller exists. CleanOLBWorkflow unloads the model's list and drops the
 * controller, so the next Run call starts fresh.
 */
using System;
using System.Linq;
using ManagedCommon.Utils.Tracing;
using System.Windows.Forms;
using OLB_Workflow.WPF.Model;

namespace OLB_Workflow
{
    /// <summary>
    /// Singleton class responsible to load and terminate OLBW
    /// </summary>
    public sealed class AgentOLBWorkflow
    {
        private UIMasterContorller m_ctrl;

        /// <summary>
        /// Can be extended to reset other UI elements apart from menu (if required in future)
        /// </summary>
        /// <param name="transId">An id by which we can identify the txn on which "unmatched" flag is to be reset</param>
        public void ResetUnmatchedFlag(string transId)
        {
            OlbWorkflowModel.GetInstance().ResetUnmatchedFlag(transId);
        }

        public IntPtr RunOLB_Workflow(string strSchema, string strXMLData, long nVal)
        {
            // Any earlier controller is replaced, so a second call discards its state.
            m_ctrl = new UIMasterContorller();
            IntPtr hWnd = m_ctrl.RunOLB_Workflow(strSchema, strXMLData, nVal);
            
            m_ctrl.SetOLBWorkflowLoadedState(true);
            
            return hWnd;
        }

        public IntPtr RunAddMultiple(string strSchema, string strXMLData, long nVal)
        {
            // There is no null check here, so RunOLB_Workflow or RunOLBWPFWorkflow must have set
            // m_ctrl first.
            return m_ctrl.RunAddMultiple(strSchema, strXMLData, nVal);
        }

        public IntPtr RunOLBWPFWorkflow(string strSchema, string strXMLData, long nVal)
        {
            IntPtr hWnd = IntPtr.Zero;
            if(m_ctrl == null)
            {
                m_ctrl = new UIMasterContorller(true);
            }
            m_ctrl.LoadData(strSchema, strXMLData);
            m_ctrl.SetOLBWorkflowLoadedState(true);
            // NotifyDataChange runs only when LoadModelData reports true. The method returns
            // IntPtr.Zero either way, so callers get no window handle on this path.
            if(OlbWorkflowModel.GetInstance().LoadModelData(m_ctrl))
            {
                OlbWorkflowModel.GetInstance().NotifyDataChange();
            }
            return IntPtr.Zero;
        }

        public int HandleNotification(string strSchema, string strXMLData)
        {
            if (m_ctrl != null)
                m_ctrl.HandleNotification(strSchema, strXMLData);
            return 0;
        }

        public int HandleDataChange(string strWhat, string strHow)
        {
            if (m_ctrl != null)
                m_ctrl.HandleDataChange(strWhat, strHow);
            return 0;
        }

        public void CleanOLBWorkflow()
        {
            OlbWorkflowModel.GetInstance().DoUnloadQBFormTransactionList();
            m_ctrl = null;
        }

        public int DisplayError(string strError)
        {
            MessageBox.Show(strError);
            return 0;
        }

        /// <summary>
        /// An explicit static constructor keeps the type from being marked beforefieldinit, so
        /// instance is built when the type is first used.
        /// </summary>
        static AgentOLBWorkflow()
        {
        }
        public AgentOLBWorkflow()
        {
        }

        public static AgentOLBWorkflow GetInstance
        {
            get
            {
                return instance;
            }
        }

        static readonly AgentOLBWorkflow instance = new AgentOLBWorkflow();
    }
}
