/*
 * Builds a random nickname by joining a random front part and a random last part; for example, 3
 * fronts and 5 lasts allow 15 names.
 */
using System;
using UnityEngine;

public class RandomNameManager
{
    public static RandomNameFront[] ModelNameFront;
    public static RandomNameLast[] ModelNameLast;

    /// <summary>
    /// 随机名字
    /// </summary>
    public static String DiceName
    {
        get
        {
            // If either array is still null, jsonData/ModelNameFront is loaded. Both arrays must
            // be non-empty when indexed, and Random.Range excludes the upper bound.
            if (ModelNameFront == null || ModelNameLast == null)
            {
                NetWorkTool.JsonToObject<RandomNameManager>("jsonData/ModelNameFront");
            }
            return ModelNameFront[UnityEngine.Random.Range(0, ModelNameFront.Length)].nameFront + ModelNameLast[UnityEngine.Random.Range(0, ModelNameLast.Length)].nameLast;
        }
    }

    public class RandomNameFront
    {
        public String nameFront;
    }

    public class RandomNameLast
    {
        public String nameLast;
    }

}
