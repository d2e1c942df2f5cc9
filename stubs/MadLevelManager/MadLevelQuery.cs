// Small working replacement of Mad Level Manager's MadLevelQuery: counts a group's entries of one type whose boolean property is set.
namespace MadLevelManager
{
	/// <summary>
	/// CountEnabled counts configured entries of the query's group and type whose named profile
	/// flag is set; without ForGroup nothing matches.
	/// </summary>
	public class MadLevelQuery
	{
		string groupName;
		MadLevel.Type levelType;

		public MadLevelQuery ForGroup(string groupName)
		{
			this.groupName = groupName;
			return this;
		}

		public MadLevelQuery OfLevelType(MadLevel.Type type)
		{
			levelType = type;
			return this;
		}

		public PropertyQuery SelectProperty(string propertyName)
		{
			return new PropertyQuery(this, propertyName);
		}

		public class PropertyQuery
		{
			readonly MadLevelQuery query;
			readonly string propertyName;

			internal PropertyQuery(MadLevelQuery query, string propertyName)
			{
				this.query = query;
				this.propertyName = propertyName;
			}

			public int CountEnabled()
			{
				int count = 0;
				foreach (MadLevel.Entry entry in MadLevel.Entries)
				{
					if (entry.group == query.groupName && entry.type == query.levelType
						&& MadLevelProfile.GetLevelBoolean(entry.name, propertyName))
					{
						count++;
					}
				}
				return count;
			}
		}
	}
}
