namespace QBProActiveView.DashBoard.Model
{
    public enum BackupState
    {
        /// <summary>
        /// Explicit -1 makes every following member count up from zero in declaration order.
        /// </summary>
        BUS_Unknown = -1,              // -1 - backup info not available
        // IDP Backup states
        BUS_IDP_OK,                   //  0 - No technical problem  
        BUS_IDP_NoBackup,             //  1 - Backup not done for one week  
        BUS_IDP_Failed,               //  2 - Technical problem 
        BUS_IDP_BackupOtherUser,      //  3 - Backup done but by other user then logged in on the server 
        BUS_IDP_FileNotInBackupList,  //  4 - Company file not included into backup   
        BUS_IDP_BackupInProgress,     //  5 - Backup is being done 
        BUS_IDP_BackupOld,            //  6 - Backup is old  
        BUS_IDP_EntitledNotActive,    //  7 - Entitled but not activated for this company 
            
        // Local Backup states
        BUS_LocalBU_None,               //  8 
        BUS_LocalBU_OK,                 //  9 
        BUS_LocalBU_Old,                //  10 
        BUS_IDP_FailedQBW,             // 11
        BUS_IDP_PartialSuccess,        // 12
        BUS_IDP_Failed_Retrying,       // 13
        BUS_IDP_RetriesFailed,         // 14
        BUS_IDP_Cancelled_BackupNew,   // 15
        BUS_IDP_Cancelled_BackupOld,    // 16
        BUS_IDP_TokensExpired,          // 17
        BUS_IDP_SubExpired_30Days,      // 18
        BUS_IDP_SubExpired_TooLong,     // 19

        // Default
        BUS_Default = BUS_LocalBU_Old
    }
}
