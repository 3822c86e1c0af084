/*
 * Represents a row of the quantity table, with fixed ids for specific quantities and guards
 * against changing system rows. Validate blocks inserting or deleting a row flagged is_sys. Delete
 * first checks for parameter rows that reference this quantity's id, then calls the base delete.
 */
using System;
using core;
using core.db;
using core.res;
using db.table;

namespace madam.db.table
    {
    public class T_quantity : _T_quantity
        {
        public T_quantity ()
            {
            }

        public T_quantity (ISIDBProvider provider) : base(provider)
            {
            }

        public T_quantity (Object[] data) : base(data)
            {
            }

        public T_quantity (ISIDBProvider provider, int id) : base(provider, id)
            {
            }

        /// <summary>
        /// Fixed ids, numbered 1 to 17, that let code refer to particular quantity rows directly.
        /// </summary>
        public struct ConstantId
            {
            public const int AirFlow = 1;
            public const int Current = 2;
            public const int Power = 3;
            public const int AirPressure = 4;
            public const int Revolutions = 5;
            public const int Voltage = 6;
            public const int Unitless = 7;
            public const int Frequency = 8;
            public const int Phase = 9;
            public const int Temperature = 10;
            public const int SoundPowerLevel = 11;
            public const int Weight = 12;
            public const int ElectricalCapacity = 13;
            public const int Loudness = 14;
            public const int Sfp = 15;
            public const int Percent = 16;
            public const int Distance = 17;
            }

        /// <summary>
        /// Only insert and delete are checked, so updates and other operation types pass through
        /// even for system rows.
        /// </summary>
        public override void Validate (DBBaseObject.ESqlOperationType eOpType)
            {
            if (eOpType == DBBaseObject.ESqlOperationType.OP_INSERT)
                {
                if (is_sys) throw new SIWarning(new GUIString("Cannot create system quantity"));
                }

            if (eOpType == DBBaseObject.ESqlOperationType.OP_DELETE)
                {
                if (is_sys) throw new SIWarning(new GUIString("Cannot delete system quantity"));
                }
            }

        /// <summary>
        /// Throws for a system row before any query is made, then checks the parameter table for
        /// rows that use this quantity.
        /// </summary>
        public void CheckDeletingDependencies ()
            {
            if (is_sys)
                throw new SIWarning(new GUIResourceString("warning.object_s_sys_locked"));

            DependencyChecker depCheck = new DependencyChecker(DB);

            // The filter is built from this row's id, so id 5 gives "[quantity_id]=5".
            depCheck.Add(
                "parameter",
                "[quantity_id]=" + id,
                new GUIResourceString("warning.object_s_depends")
            );

            depCheck.Check();
            }

        public override void Delete ()
            {
            // Runs the dependency check first, so base.Delete is reached only if that check does
            // not throw.
            CheckDeletingDependencies();

            base.Delete();
            }
        }
    }
