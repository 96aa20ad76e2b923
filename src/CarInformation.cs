/// <summary>
/// Holds one car's name, three skill values and a lock value, and converts them to and from a
/// semicolon-separated string such as "name;1;2;3;0". fromString turns a null or empty string into
/// a default entry with zero skills and lockcar 1. Any other string needs at least five fields, and
/// int.Parse throws when one of the last four is not a number.
/// </summary>
public class CarInformation
{
	public string name;
	public int skillOne;
	public int skillTwo;
	public int skillThree;
	public int lockcar;
	public CarInformation(string name,int skillOne,int skillTwo,int skillThree,int lockcar)
	{
		this.name = name;
		this.skillOne = skillOne;
		this.skillTwo = skillTwo;
		this.skillThree = skillThree;
		this.lockcar = lockcar;
	}
	private CarInformation(string content)
	{
		if(content == null || content == string.Empty)
		{
			name = "default";
			skillOne = 0;
			skillTwo = 0;
			skillThree = 0;
			lockcar = 1;
		}
		else
		{
			string[] s = content.Split(';');
			name = s[0];
			skillOne = int.Parse(s[1]);
			skillTwo = int.Parse(s[2]);
			skillThree = int.Parse(s[3]);
			lockcar = int.Parse(s[4]);
		}
	}
	public static CarInformation fromString( string str)
	{
		return new CarInformation( str );
	}
	public override string ToString()
	{
		return name + ";" + skillOne + ";" + skillTwo + ";" + skillThree + ";" + lockcar;
	}
}
