/*
 * Holds an upgrade-ready flag, a block id and two BOOL results, all cleared by the constructor.
 */
using System;
using System.Security.Cryptography;
using BranoRo;
using log4net;

namespace VelvoNix
{
    internal class FirmwareStatus
    {
        public bool IsBaseReadyToUpgrade;
        public UInt16 PC_PATCH_RES_BlockId;
        public BOOL PC_PATCH_RES_Result;
        public BOOL PC_PATCH_FINISH_IND_Result;

        public FirmwareStatus()
        {
            IsBaseReadyToUpgrade = false;
            PC_PATCH_RES_BlockId = 0;
            PC_PATCH_RES_Result = BOOL.CMW_FALSE;
            PC_PATCH_FINISH_IND_Result = BOOL.CMW_FALSE;
        }

        /// <summary>
        /// Clears only the block id and the two results; IsBaseReadyToUpgrade keeps its value,
        /// unlike in the constructor.
        /// </summary>
        public void Reset()
        {
            PC_PATCH_RES_BlockId = 0;
            PC_PATCH_RES_Result = BOOL.CMW_FALSE;
            PC_PATCH_FINISH_IND_Result = BOOL.CMW_FALSE;
        }
    }
}
