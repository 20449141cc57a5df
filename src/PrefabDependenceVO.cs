/*
 * Holds one prefab's name and its dependency list, which starts empty rather than null.
 */
using System.Collections.Generic;

public class PrefabDependenceVO
{
    public PrefabDependenceVO()
    {
        Dependencies = new List<string>();
    }

    public string PrefabName { get; set; }
    public List<string> Dependencies { get; set; }
}
