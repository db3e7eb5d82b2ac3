namespace ASTRO.RadioFeatures.CompileLogic.Locators
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using ASTRO.RadioFeatures.CompileLogic.Consts;

    /// <summary>
    /// Utility class to help validation of embedded poly sets 
    /// </summary>
    internal static class BLRecsetResolverUtility
    {
        #region Internal API

        /// <summary>
        /// Check whether signal record is MDCCONV_PER(Signal, none)
        /// </summary>
        /// <param name="cpRecord"></param>
        /// <returns></returns>
        internal static bool IsMDCConvPer(ICPRecord cpRecord)
        {
            // MDC 1.2k or 4.8k check
            if (Convert.ToInt32(cpRecord["CnvPerRxOptionsRxVoiceSignalType_A9044"].CPValue, CultureInfo.InvariantCulture) == 0 &&
                Convert.ToInt32(cpRecord["CnvPerSignalingSignalingType_A9129"].CPValue, CultureInfo.InvariantCulture) == 4)
            {
                // Voice signal type 0 together with signaling type 4 selects MDC.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check whether signal record is DVRS(Signal, SYSTEM)
        /// </summary>
        /// <param name="cpRec"></param>
        /// <returns></returns>
        internal static bool IsDVRSConvPer(ICPRecord cpRec)
        {
            bool ret = false;

            // A record's block's parent is the document; as yields null if it is not an
            // ICPDocument.
            ICPDocument cpDoc = cpRec.Parent.Parent as ICPDocument;

            // Conv-type check
            IshItemName astroSysRef = (IshItemName)cpRec["CnvPerSignalingASTROSystem_A7498"].CPValue;
            IshItemName sysNumberRef = (IshItemName)cpRec["CnvPerSignalingSystemNumber_A9243"].CPValue;
            // DVRS needs voice signal type 2 and a non-null ASTRO system reference whose record
            // type block exists. The null test comes before the block lookup so a null reference
            // is never used to index the document.
            if (Convert.ToInt32(cpRec["CnvPerRxOptionsRxVoiceSignalType_A9044"].CPValue, CultureInfo.InvariantCulture) == 2 &&
                astroSysRef.IsNull == false && cpDoc[astroSysRef.Type] != null)
            {
                // ASTRO-System reference check
                ICPRecord sysRec = cpDoc[astroSysRef.Type][astroSysRef.Id];

                // System type 2 marks DVRS here, while IsASTROConvPer uses the same test with 0,
                // so a record passes at most one of the two.
                if (sysRec != null && Convert.ToInt32(sysRec["CnvSysGeneralSystemType_A13262"].CPValue, CultureInfo.InvariantCulture) == 2)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Check whether signal record is CNVPER(Signal, none)
        /// </summary>
        /// <param name="cpRec"></param>
        /// <returns></returns>
        internal static bool IsConvPer(ICPRecord cpRec)
        {
            return true;
        }

        /// <summary>
        /// Check whether signal record is Type1Conv/ASTROConv(Signal, System)
        /// </summary>
        /// <param name="cpRec"></param>
        /// <returns></returns>
        internal static bool IsASTROConvPer(ICPRecord cpRec)
        {
            bool ret = false;

            ICPDocument cpDoc = cpRec.Parent.Parent as ICPDocument;
            
            // Conv-type check
            IshItemName astroSysRef = (IshItemName)cpRec["CnvPerSignalingASTROSystem_A7498"].CPValue;
            // Same preconditions as the DVRS check, voice signal type 2 plus an existing
            // referenced block. Only the system type compared below differs.
            if (Convert.ToInt32(cpRec["CnvPerRxOptionsRxVoiceSignalType_A9044"].CPValue, CultureInfo.InvariantCulture) == 2 &&
                astroSysRef.IsNull == false && cpDoc[astroSysRef.Type] != null)
            {
                // ASTRO-System reference check
                ICPRecord astroSysRec = cpDoc[astroSysRef.Type][astroSysRef.Id];
                if (astroSysRec != null && Convert.ToInt32(astroSysRec["CnvSysGeneralSystemType_A13262"].CPValue, CultureInfo.InvariantCulture) == 0)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Check whether signal record is EMDC(Signal, System)
        /// </summary>
        /// <param name="cpRec"></param>
        /// <returns></returns>
        internal static bool IsMixedModeConvPer(ICPRecord cpRec)
        {
            bool ret = false;

            ICPDocument cpDoc = cpRec.Parent.Parent as ICPDocument;

            // Conv-type check
            IshItemName sysNumberRef = (IshItemName)cpRec["CnvPerSignalingSystemNumber_A9243"].CPValue;
            // The mixed mode check uses voice signal type 1 and needs the system number reference
            // to be non-null and its block to exist.
            if (sysNumberRef.IsNull == false && Convert.ToInt32(cpRec["CnvPerRxOptionsRxVoiceSignalType_A9044"].CPValue, CultureInfo.InvariantCulture) == 1 && cpDoc[sysNumberRef.Type] != null)
            {
                // System reference check
                ICPRecord conSysRec = cpDoc[sysNumberRef.Type][sysNumberRef.Id];
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Check whether signal record is SIGNAL_NONE_CONV_PER(Signal, none)
        /// </summary>
        /// <param name="cpRec"></param>
        /// <returns></returns>
        internal static bool IsNoSignallingConvPer(ICPRecord cpRec)
        {
            bool ret = false;

            ICPDocument cpDoc = cpRec.Parent.Parent as ICPDocument;

            // Conv-type check
            IshItemName sysNumberRef = (IshItemName)cpRec["CnvPerSignalingSystemNumber_A9243"].CPValue;
            // Both codes must be 0. The MDC check uses voice type 0 with signaling type 4, so a
            // record cannot pass both.
            if (Convert.ToInt32(cpRec["CnvPerRxOptionsRxVoiceSignalType_A9044"].CPValue, CultureInfo.InvariantCulture) == 0 &&
                Convert.ToInt32(cpRec["CnvPerSignalingSignalingType_A9129"].CPValue, CultureInfo.InvariantCulture) == 0)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Get Index for sub channels
        /// </summary>
        /// <param name="cpRec"></param>
        /// <param name="checker"></param>
        /// <returns></returns>
        internal static int GetIndexForPolySet(ICPRecord cpRec, PolySetChecker_CPRecord checker)
        {
            // Counts matching records seen so far, including the current one once the checker has
            // run.
            int subChannelIndex = 0;

            // Records are visited in block order, and only those the checker accepts advance the
            // position, so each kind is numbered separately.
            foreach (ICPRecord rec in cpRec.Parent as ICPBlockType)
            {
                if (true == checker(rec))
                {
                    subChannelIndex++;
                }

                // The match test runs after the counter step, so a matching cpRec is already
                // counted and one is subtracted to give a zero-based position. Example: the block
                // holds A (match), B (no match), C (match) and cpRec is C; the count reaches 2 and
                // 1 is returned. If cpRec itself fails the checker, the result is the position of
                // the last earlier match, or -1 when none precede it.
                if (rec == cpRec)
                {
                    return subChannelIndex - 1;
                }
            }

            // Reached only when cpRec is not found in its parent block; this 0 cannot be told
            // apart from the first position.
            return 0;
        }

        /// <summary>
        /// Check whether signal record is ASTRO25TrkSys(0)
        /// </summary>
        /// <param name="cpRecord"></param>
        /// <returns></returns>
        internal static bool IsASTRO25TrkSys(ICPRecord cpRecord)
        {
            // The trunking system type field is 3 for this kind and 2 for Type II, so the two
            // system checks never both pass.
            if (Convert.ToInt32(cpRecord["TrkSysGeneralSystemType_A9252"].CPValue, CultureInfo.InvariantCulture) == 3)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check whether signal record is TypeIITrkSys(0)
        /// </summary>
        /// <param name="cpRecord"></param>
        /// <returns></returns>
        internal static bool IsTypeIITrkSys(ICPRecord cpRecord)
        {
            if (Convert.ToInt32(cpRecord["TrkSysGeneralSystemType_A9252"].CPValue, CultureInfo.InvariantCulture) == 2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check whether signal record is ASTRO25TrkPer(Signal)
        /// </summary>
        /// <param name="cpRecord"></param>
        /// <returns></returns>
        internal static bool IsASTRO25TrkPer(ICPRecord cpRecord)
        {
            // Protocol type 7 here and 2 in the Type II check keep the two personality checks
            // exclusive.
            if (Convert.ToInt32(cpRecord["TrkPerGeneralProtocolType_A8767"].CPValue, CultureInfo.InvariantCulture) == 7)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check whether signal record is TYPEIITrkPer(Signal)
        /// </summary>
        /// <param name="cpRecord"></param>
        /// <returns></returns>
        internal static bool IsTypeIITrkPer(ICPRecord cpRecord)
        {
            if (Convert.ToInt32(cpRecord["TrkPerGeneralProtocolType_A8767"].CPValue, CultureInfo.InvariantCulture) == 2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check whether signal list-item is ASTRO25TrkChannel(Signal)
        /// </summary>
        /// <param name="cpLstEntry"></param>
        /// <returns></returns>
        internal static bool IsAstro25TrkChannel(ICPListEntry cpLstEntry)
        {
            // The trunked channel checks share type 3857 and differ only in the protocol checker
            // passed in.
            return IsSpecifiedPolySet(cpLstEntry, 3857, IsASTRO25TrkPer);
        }

        /// <summary>
        /// Check whether signal list-item is TypeIITrkChannel(Signal)
        /// </summary>
        /// <param name="cpLstEntry"></param>
        /// <returns></returns>
        internal static bool IsTypeIITrkChannel(ICPListEntry cpLstEntry)
        {
            return IsSpecifiedPolySet(cpLstEntry, 3857, IsTypeIITrkPer);
        }

        /// <summary>
        /// Check whether signal list-item is CNV_PER(Signal)
        /// </summary>
        /// <param name="cpLstEntry"></param>
        /// <returns></returns>
        internal static bool IsCnvChannel(ICPListEntry cpLstEntry)
        {
            // The conventional channel checks share type 3873 and differ only in the personality
            // checker passed in.
            return IsSpecifiedPolySet(cpLstEntry, 3873, IsConvPer);
        }

        /// <summary>
        /// Check whether signal list-item is ASTROConvChannel(Signal)
        /// </summary>
        /// <param name="cpLstEntry"></param>
        /// <returns></returns>
        internal static bool IsAstroCnvChannel(ICPListEntry cpLstEntry)
        {
            return IsSpecifiedPolySet(cpLstEntry, 3873, IsASTROConvPer);
        }

        /// <summary>
        /// Check whether signal list-item is DVRSConvChannel(Signal)
        /// </summary>
        /// <param name="cpLstEntry"></param>
        /// <returns></returns>
        internal static bool IsDVRSCnvChannel(ICPListEntry cpLstEntry)
        {
            return IsSpecifiedPolySet(cpLstEntry, 3873, IsDVRSConvPer);
        }

        /// <summary>
        /// Check whether signal list-item is MDCConvChannel(Signal)
        /// </summary>
        /// <param name="cpLstEntry"></param>
        /// <returns></returns>
        internal static bool IsMDCCnvChannel(ICPListEntry cpLstEntry)
        {
            return IsSpecifiedPolySet(cpLstEntry, 3873, IsMDCConvPer);
        }

        /// <summary>
        /// Check whether signal list-item is EMDCConvChannel(Signal)
        /// </summary>
        /// <param name="cpLstEntry"></param>
        /// <returns></returns>
        internal static bool IsMixedModeCnvChannel(ICPListEntry cpLstEntry)
        {
            return IsSpecifiedPolySet(cpLstEntry, 3873, IsMixedModeConvPer);
        }

        /// <summary>
        /// Check whether signal list-item is NoSignallingConv(Signal)
        /// </summary>
        /// <param name="cpLstEntry"></param>
        /// <returns></returns>
        internal static bool IsNoSignallingCnvChannel(ICPListEntry cpLstEntry)
        {
            return IsSpecifiedPolySet(cpLstEntry, 3873, IsNoSignallingConvPer);
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Check whether signal list-item is specified poly-set
        /// </summary>
        /// <param name="cpLstEntry"></param>
        /// <param name="IshType"></param>
        /// <param name="checker"></param>
        /// <returns></returns>
        private static bool IsSpecifiedPolySet(ICPListEntry cpLstEntry, int IshType, PolySetChecker_CPRecord checker)
        {
            // A list entry sits under a record, which sits under a block, which sits under the
            // document, hence three Parent steps.
            ICPDocument cpDoc = cpLstEntry.Parent.Parent.Parent as ICPDocument;
            IshItemName targetRef = (IshItemName)cpLstEntry["ZnChanCfgChannelsPersonality_A8698"].CPValue;

            // The block is looked up before the type is compared, so this lookup runs for any
            // referenced type.
            ICPBlockType targetCnvPerBlk = cpDoc[targetRef.Type];
            // A reference to any other record type yields false without running the checker, so
            // conventional checkers never see trunked records and the reverse.
            if (targetRef.Type == IshType && null != targetCnvPerBlk)
            {
                ICPRecord targetRec = targetCnvPerBlk[targetRef.Id];
                // An Id that the block does not hold yields false; the checker reads fields from
                // the record directly.
                return null != targetRec && checker(targetRec);
            }

            return false;
        } 
        #endregion

        #region Recset Resolution

        /// <summary>
        /// Find corresponding mapped BLRecord for CP embedded TRK_SYS_CDA/TRK_SYS_TCP_AUX_CDA from CPListEntry
        /// </summary>
        /// <param name="cpLstEntry"></param>
        /// <param name="blDoc"></param>
        /// <param name="refFieldName"></param>
        /// <param name="parentSetName"></param>
        /// <param name="SetName"></param>
        /// <returns></returns>
        internal static List<BLRecordDescriptor> FindMappedBLRecset_forEmbeddedPolySet_SingleContainer_FromCPListEntry(
            ICPListEntry cpLstEntry,
            IBLDocument blDoc,
            string refFieldName,
            string parentSetName,
            string SetName)
        {
            ICPRecord trkSysRecord = cpLstEntry.Parent as ICPRecord;
            ICPDocument cpDoc = trkSysRecord.Parent.Parent as ICPDocument;
            // An empty list is returned when no TRK_SYS_CDA record refers to the owning record or
            // none of its mapped records qualifies.
            List<BLRecordDescriptor> recsetList = new List<BLRecordDescriptor>();

            // Remove Index part
            CompileUtility.RemoveLastIndex(trkSysRecord.Name);

            bool foundFlg = false;

            // Every TRK_SYS_CDA record is scanned for one whose reference field points at the
            // record that owns the list entry. Only the Id is compared, not the Type.
            foreach (ICPRecord trkRec in cpDoc["TRK_SYS_CDA"])
            {
                if (((IshItemName)(trkRec[refFieldName].CPValue)).Id == trkSysRecord.IshItem.Id)
                {
                    // Invoke the method to find out corresponding record
                    foreach (IRecord blRecord in trkRec.MappedBLRecords)
                    {
                        // Create a RecSet instance
                        if (CPRecordResolverUtility.IndexOf(blRecord.Parent.Name, PolySetArray.TrunkingFNE) >= 0 &&
                            blRecord.Parent.Name == parentSetName)
                        {
                            // The as cast gives null when the child is not an IRecSet, and the
                            // descriptor is still added with that null.
                            IRecSet recSet = blRecord.GetChild(SetName) as IRecSet;
                            // The position comes from the list entry, not from the matched record.
                            recsetList.Add(new BLRecordDescriptor() { Recset = recSet, Index = cpLstEntry.Index });
                            foundFlg = true;
                            // Only the first qualifying mapped record is used.
                            break;
                        }
                    }
                }

                // Break if find out match
                if (foundFlg)
                {
                    // Scanning stops at the first matching TRK_SYS_CDA record, so the list holds
                    // at most one descriptor.
                    break;
                }
            }

            return recsetList;
        }
        #endregion
    }
}
