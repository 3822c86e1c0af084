/*
 * Adds validation and guarded deletion to the parameter table row built on the generated base
 * class. Validate asserts that s_name is set and flags a zero quantity_id through an SIWarning.
 * Delete first runs CheckDeletingDependencies, which refuses sys rows and rows still referenced
 * from objectSpecification, and only then calls the base delete.
 */
using System.Web;

using core.db;
using core.res;

namespace madam.db.table
{
	/// <summary>
	/// Summary description for T_parameter
	/// </summary>
	public class T_parameter:global::db.table._T_parameter
	{
		public T_parameter() : base() { }

		public T_parameter(core.db.ISIDBProvider provider) : base(provider) { }

		public T_parameter(object[] data) : base(data) { }

		public T_parameter(core.db.ISIDBProvider provider, int id) : base(provider, id) { }

		public override void Validate(DBBaseObject.ESqlOperationType eOpType)
		{
			// Marked fields are collected on this one warning, and Process runs only after every
			// check has been made.
			core.SIWarning warning = new core.SIWarning();
			// A zero s_name fails an assertion instead of being reported as a field warning.
			core.system.Assertion.Assert(s_name != 0 /* Programming error */);
			if (quantity_id == 0) warning.MarkField("quantity_id");
			warning.Process();
		}

		public void CheckDeletingDependencies()
		{
			// Sys rows throw EC_SYS_LOCKED before any dependency lookup is made.
			if (sys)
				throw new core.SIWarning(core.SIException.EErrorCode.EC_SYS_LOCKED, new GUIResourceString("warning.object_s_sys_locked"));
			DependencyChecker depCheck = new DependencyChecker(DB);
			// Checks objectSpecification rows whose parameter_id equals this id, so id 7 gives the
			// condition [parameter_id]=7.
			depCheck.Add("objectSpecification", "[parameter_id]=" + id, new GUIResourceString("warning.object_s_depends"));
			depCheck.Check();
		}

		public override void Delete()
		{
			// The checks run before base.Delete, so an exception from them leaves the row
			// undeleted.
			CheckDeletingDependencies();
			base.Delete();
		}

		public struct ConstantId
		{
			public const int Voltage                                    = 1;
			public const int Frequency                                  = 2;
			public const int Phase                                      = 3;
			public const int Weight                                     = 4;
			public const int EnclosureClassMotor                        = 5;
			public const int Capacitor                                  = 6;
			public const int InsulationClassMotor                       = 7;
			public const int Power                                      = 8;
			public const int Current                                    = 9;
			public const int Rpm                                        = 10;
			public const int MaxAirFlow                                 = 11;
			public const int SndPresLevel3m                             = 12;
			public const int SndPresLevel10m                            = 13;
			public const int MaxTempOfAir                               = 14;
			public const int MaxTempOfAirRegulated                      = 15;
			public const int Loudness                                   = 16;
			public const int SndPresLevel4m                             = 17;
			/// <summary>
			/// Values are not in declaration order: InsulationClass is 19 and Name is 18.
			/// </summary>
			public const int InsulationClass                            = 19;
			public const int Name                                       = 18;
		}
	}
}
