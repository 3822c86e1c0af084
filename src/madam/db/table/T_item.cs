/*
 * Wraps an item table row with validation, status resource lookups and queries for its product
 * ranges, item name and sheets. Validate checks that an insert has a non-empty, unused item number
 * and a status. On updates it pins item number and status to their stored values, then flags
 * missing language and hierarchy fields through one warning. The query methods build SQL text and
 * read results through DB.
 */
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using core;
using core.db;
using core.system;
using core.res;
using db.table;

namespace madam.db.table
{
	public class T_item : _T_item
	{
		public T_item(ISIDBProvider provider) : base(provider) {}
		public T_item() {}
		public T_item(object[] data) : base(data) {}
		public T_item(ISIDBProvider provider, int id) : base(provider, id) {}

		public override void Validate(ESqlOperationType eOpType)
		{
			SIWarning warning = new SIWarning();

			if(eOpType==ESqlOperationType.OP_INSERT)
			{
				if(item_number.Length == 0)
				{
					throw new SIWarning(new GUIResourceString("warning.field_s_required", new GUIResourceString("item.item_number")));
				}
				
				if(DB.GetRowCount("item", "[item_number]=" + DBBaseObject.ToSqlQuote(item_number)) > 0)
				{
					throw new SIWarning(new GUIResourceString("error.item_exists"));
				}
				
				if(status == ItemStatus.None)
				{
					throw new SIWarning(new GUIResourceString("warning.field_s_required", new GUIResourceString("generic.status")));
				}
			}
			else if(eOpType == ESqlOperationType.OP_UPDATE)
			{
				// On update the stored row is reloaded by id, so item_number and status keep their
				// saved values whatever the caller set.
				madam.db.table.T_item item = new T_item(this, id);
				item_number = item.item_number;
				status = item.status;
			}

			// Both field checks are gathered in one warning that is handed to Process after all
			// checks run.
			if(base_lang == 0)
			{
				warning.MarkField("base_lang");
			}

			if(hierarchy_id == 0)
			{
				warning.MarkField("hierarchy_id");
			}

			warning.Process();
		}

		public string ReadItemName(int languageId)
		{
			madam.db.proc.get_item_name query = new madam.db.proc.get_item_name(this);
			return query.Execute(id, languageId);
		}

		public static string GetStatusDescriptionResId(ItemStatus status)
		{
			string res = string.Empty;
			switch(status)
			{
				case ItemStatus.User1:
				case ItemStatus.Madam:
				case ItemStatus.User2:
				case ItemStatus.Preliminary:
				case ItemStatus.Replacing_item:
				case ItemStatus.Released:
				case ItemStatus.Discontinued:
				case ItemStatus.Open_not_carried:
				case ItemStatus.Not_carried:
				case ItemStatus.Itemno_changed:
					// The resource key is the numeric status, so a status with value 3 gives
					// item.status3.
					res = "item.status" + (int)status;
				break;
				default:
				{
					Assertion.Assert(false, "Unknown movex status");
					res = "none";
				}
				break;
			}
			return res;
		}

		public static ItemStatus ParseStatusString(string status)
		{
			// Any parse failure, such as null, non-numeric text or overflow, leaves None; numbers
			// outside the enum's named values are still cast through.
			ItemStatus eStatus = ItemStatus.None;
			try
			{
				eStatus = (ItemStatus)int.Parse(status);
			}
			catch
			{
			}
			return eStatus;
		}

		public List<int> GetProductRangeIds(int itemId)
		{
			List<int> res = new List<int>();
			StringBuilder sb = new StringBuilder();
			sb.Append("SELECT [product_range_id] FROM [item_product_range]");
			sb.Append(" WHERE [item_id]=" + itemId);
			List<object[]> rows = DB.GetReaderData(sb.ToString());
			// Reads the first column of each row and filters on the itemId argument, not this
			// row's id.
			for(int i=0; i < rows.Count; i++) res.Add((int)rows[i][0]);
			return res;
		}

		public IDataReader GetSheetReader(core.application.IApplicationContext context)
		{
			Assertion.Assert(id != 0);

			StringBuilder sb = new StringBuilder();
			// Columns are sheet id, name in the context language, English name and use_versions;
			// the left joins give null names where no text exists for that language.
			sb.Append("SELECT s.[id], r.[text], r_en.[text], i.[use_versions]");
			sb.Append(" FROM [item_sheet] i");
			sb.Append(" JOIN [sheet] s ON s.[id]=i.[sheet_id]");
			sb.Append(" LEFT JOIN [rs] r ON r.[id]=s.[s_name] AND r.[lang]=" + context.LanguageId);
			sb.Append(" LEFT JOIN [rs] r_en ON r_en.[id]=s.[s_name] AND r_en.[lang]=" + GUITextManager.ConstId.English);
			sb.Append(" WHERE i.[item_id]=" + id);
			sb.Append(" ORDER BY s.[sort]");

			return DB.GetDataReader(sb.ToString());
		}
	}
}
