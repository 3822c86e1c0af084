using core.db;
using Xunit;

namespace DalneZa.Tests
{
	public class DBBaseObjectTests
	{
		[Fact]
		public void SqlLiteralsQuoteTextAndKeepNumbersInvariant()
		{
			Assert.Equal("'O''Neil'", DBBaseObject.ToSqlQuote("O'Neil"));
			Assert.Equal("'O''Neil'", DBBaseObject.ToSql("O'Neil"));
			Assert.Equal("'O''Neil'", DBBaseObject.ToSql((object)"O'Neil"));
			Assert.Equal("NULL", DBBaseObject.ToSql((string)null));
			Assert.Equal("NULL", DBBaseObject.ToSql((object)System.DBNull.Value));
			Assert.Equal("1.5", DBBaseObject.ToSql(1.5));
			Assert.Equal("1", DBBaseObject.ToSql(true));
		}
	}
}
