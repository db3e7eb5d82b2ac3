/*
 * On pack, points each Contact record's next-contact reference at the record after it in the same
 * record set. The record numbered 0 and the last record get a resolved prepend value at index 0
 * instead of a record.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
	[BLValueConverter(
            "Contact",
            "Next Contact Reference",
            ProductFamily.ASTRO)
	]
	public class UCL_NextContactRefConverter : PackOnlyConverter
	{
		public override void Pack(IField dlField)
		{
            ReferenceValue value = new ReferenceValue();

            IRecord record = dlField.Parent as IRecord;
			// The last record number comes from the parent record set's count, so a set of five
			// records gives 4.
			int lastRecordNum = ((IRecSet)record.Parent).Count() - 1;
			int curRecordNum = record.RecNum;

            // For example, with records 0 to 4, records 1 to 3 refer to records 2 to 4, while
            // records 0 and 4 get the prepend value.
            if (curRecordNum == 0 || curRecordNum == lastRecordNum)
            {
                value.IsPrependValue = true;
                value.ReferenceIndex = 0;
                value.IshItemName = new IshItemName(0, 0);
                value.ResolveStatus = ResolvedStatus.RESOLVED;
            }
            else
            {
                value.IsPrependValue = false;
                value.ReferRecord = ((IRecSet)record.Parent)[curRecordNum + 1];
            }
            dlField.CPValue = value;
        }
	}
}
