/// <summary>
/// Makes pilot names: a random first name and a random last name from the lists below.
/// </summary>
public class NameGenerator
{
	private string[] firstNames = { "John", "David", "Michael", "Sarah", "Anna", "Daniel", "Maria", "Tom" };
	private string[] lastNames = { "Smith", "Cohen", "Miller", "Brown", "Levi", "Garcia", "Wilson", "Davis" };

	public string GenerateName ()
	{
		// Random.Range with int arguments leaves out the maximum, so both indices stay in range.
		string first = firstNames [UnityEngine.Random.Range (0, firstNames.Length)];
		string last = lastNames [UnityEngine.Random.Range (0, lastNames.Length)];
		return first + " " + last;
	}
}
