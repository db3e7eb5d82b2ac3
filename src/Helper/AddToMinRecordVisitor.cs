using BL.Core.Interface;

namespace ASTRO.RadioFeatures.CompileLogic.Helper
{
    /*
     * With the change of cps_part, all IShitemID mapped parts in document will be parsed
     * For some fieldsets like MSC/TMSC, some record set count because of the whole part is split due to cps partition 
     * eventhough theres no parent record/parent Entry references in other part protecting such record.
     * 
     * For ChannelSchema with set name of Record, if a Channel is split due to cps partition,
     * there is a change that the Channel Record set count = 0 in a specific cps part.
     * This visitor fixes this issue by appending one record for such record set.
     * 
     */
    class AddToMinRecordVisitor : Visitor
    {
        public override void VisitRecSetHeader(IRecSet set)
        {
            // A set that must hold at least one record but holds none gets one, so a partition
            // left with an empty required set still packs.
            if (set.MinNum == 1 && set.TotalNum == 0)
            {
                set.AppendRecordsWoChildSet(1);
                System.Diagnostics.Trace.WriteLine("[Internal FIXUP]: Append " + set.MinNum + " record for " + set.FullName);
            }
        }

    }
}
