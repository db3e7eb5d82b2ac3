/*
 * Registers a validation hook for the ASTRO25 product family whose body is empty, so running it
 * sends no message and leaves the document unchanged.
 */
using BL.Compile.Interface;
using BL.Constructor.Interface;
using BL.Constructor.Service;
using BL.Core.Interface;
using BL.RFHooks.Attributes;
using Pba;
using ASTRO.RadioFeatures.Consts;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Validator
{
	[OperationLogic]
	public class ActiveMicForBluetoothPTTValidators
	{
		#region ActiveMicForBluetoothPTT

		[OperationLogic(OperationLogicType.Validate, true, ProductFamily.ASTRO25, DisplayName = "", ErrInstance = 0)]
		public static void ActiveMicForBluetoothPTTValueMismatch(IBLDocument doc, IFixupService sender)
		{
		}

		#endregion ActiveMicForBluetoothPTT

	}

}
