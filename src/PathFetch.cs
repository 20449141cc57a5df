/*
 * Runs the base Android path queries once in the constructor and returns those stored results
 * afterwards, so the JNI lookups are not repeated.
 */
using UnityEngine;

public class PathFetch : PathProvider {
	private string[] readPaths;
	private string[] writePaths;
	private string persistentPath;
	public PathFetch()
	{
		readPaths = base.ReadAccessPaths();
		 writePaths = base.WriteAccessPaths();
		 persistentPath = base.PersistentPath();
	}
	
	public override string[] ReadAccessPaths(){
		return readPaths;
	}

    public override string[] WriteAccessPaths()
    {
        return writePaths;
    }


    public override string PersistentPath()
    {
        return persistentPath;
    }
}
