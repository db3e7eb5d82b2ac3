/*
 * Fills the call list's head and tail reference fields from the top-level Contact record set, on
 * pack only, since both classes derive from PackOnlyConverter. With more than one contact, the
 * head refers to the record at index 1 and the tail to the last record. With zero or one contact,
 * both fields instead get a prepend value at index 0, marked resolved.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Linq;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter(
            "CallListWide",
            "UCL Head Item Name",
            ProductFamily.ASTRO
        )
    ]
    public class UCL_Head_Item_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IRecSet contactRecSet = dlField.GetRecSetOfTopLevel("Contact");
            ReferenceValue value = new ReferenceValue();
            if (contactRecSet.Count() > 1)
            {
                value.IsPrependValue = false;
                // The head is taken from index 1, not index 0. With exactly two contacts, head and
                // tail therefore both refer to contactRecSet[1].
                value.ReferRecord = contactRecSet[1];
            }
            else
            {
                // With zero or one contact there is no record at index 1 to refer to, so the field
                // gets a prepend value at index 0 with an IshItemName of (0, 0), already resolved.
                value.IsPrependValue = true;
                value.ReferenceIndex = 0;
                value.IshItemName = new IshItemName(0, 0);
                value.ResolveStatus = ResolvedStatus.RESOLVED;
            }
            dlField.CPValue = value;
        }
    }

    [BLValueConverter(
            "CallListWide",
            "UCL Tail Item Name",
            ProductFamily.ASTRO
        )
    ]

    public class UCL_Tail_Item_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IRecSet contactRecSet = dlField.GetRecSetOfTopLevel("Contact");
            ReferenceValue value = new ReferenceValue();
            if (contactRecSet.Count() > 1)
            {
                value.IsPrependValue = false;
                // For example, five contacts give a tail at index 4.
                value.ReferRecord = contactRecSet[contactRecSet.Count() - 1];
            }
            else
            {
                value.IsPrependValue = true;
                value.ReferenceIndex = 0;
                value.IshItemName = new IshItemName(0, 0);
                value.ResolveStatus = ResolvedStatus.RESOLVED;
            }
            dlField.CPValue = value;
        }

    }
}
