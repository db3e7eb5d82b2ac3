/*
 * On pack, points each Contact record's previous-contact reference at the record before it in the
 * same record set. Records numbered 0 and 1 both get a resolved prepend value at index 0, so the
 * first back link written runs from record 2 to record 1.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
	[BLValueConverter(
            "Contact",
            "Previous Contact Reference",
            ProductFamily.ASTRO
        )
	]
	public class UCL_PreviousContactRefConverter : PackOnlyConverter
	{
		public override void Pack(IField dlField)
		{
            ReferenceValue value = new ReferenceValue();

            IRecord record = dlField.Parent as IRecord;
			int curRecordNum = record.RecNum;

            // For example, with records 0 to 4, records 2, 3 and 4 refer to records 1, 2 and 3.
            if (curRecordNum == 0 || curRecordNum == 1)
            {
                value.IsPrependValue = true;
                value.ReferenceIndex = 0;
                value.IshItemName = new IshItemName(0, 0);
                value.ResolveStatus = ResolvedStatus.RESOLVED;
            }
            else
            {
                value.IsPrependValue = false;
                value.ReferRecord = ((IRecSet)record.Parent)[curRecordNum - 1];
            }
            dlField.CPValue = value;
		}
    }
}
