/// <summary>
/// Horizontal limits xMin and xMax; serializable so Unity stores and shows them.
/// </summary>
[System.Serializable]
public class Boundary {
	public float xMin, xMax;
}
