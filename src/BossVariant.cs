/*
 * Switches a boss between two models, a People form and a Bird form, and starts it as Bird.
 * Variant(type) returns false if the boss already has that form. Otherwise it hides the shown
 * model, shows the other one, gives that model's Animator to BossAnimator, swaps the references,
 * shows the effect for 1.5 seconds and flips the form type. The parameterless Variant toggles to
 * the other form.
 */
using UnityEngine;
using System.Collections;

public class BossVariant : MonoBehaviour
{
    public enum VariantType
    {
        People,
        Bird
    }

    public GameObject curBossObj;
    public GameObject bossObj;
    public VariantType curVariantType { get; private set; }
    public BossAnimator bossAnim;

    GameObject variantEffect;
    GameObject chengeObj1;
    GameObject chengeObj2;

    // Use this for initialization
    void Start()
    {
        // chengeObj1 always holds the shown model and chengeObj2 the hidden one; curBossObj starts
        // as the shown model, which counts as Bird.
        chengeObj1 = curBossObj;
        chengeObj2 = bossObj;
        curVariantType = VariantType.Bird;

        CreateVariantEffect();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F6))
        {
        }
    }

    void CreateVariantEffect()
    {
        if (variantEffect == null)
        {
            GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "Boss3VariantEffect" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate
            {
                variantEffect = Instantiate(GamePrefabsLoad.bossList["Boss3VariantEffect"]) as GameObject;
                variantEffect.transform.position = transform.position;
                variantEffect.transform.parent = transform;
                variantEffect.SetActive(false);
            });
        }
    }

    IEnumerator CloseVariantEffect()
    {
        yield return new WaitForSeconds(1.5f);
        if (variantEffect != null)
        {
            variantEffect.SetActive(false);
        }
    }


    /// <summary>
    /// 变身
    /// </summary>
    public bool Variant(VariantType type)
    {
        if (type == curVariantType)
        {
            return false;
        }

        chengeObj1.SetActive(false);
        chengeObj2.SetActive(true);
        bossAnim.animator = chengeObj2.GetComponent<Animator>();

        // Swapping the references makes the next change reverse this one.
        GameObject tempObj = chengeObj1;
        chengeObj1 = chengeObj2;
        chengeObj2 = tempObj;

        // variantEffect stays null until its prefab load callback runs; a change before that
        // happens without the effect.
        if (variantEffect != null)
        {
            variantEffect.SetActive(true);
            StartCoroutine(CloseVariantEffect());
        }

        if (curVariantType == VariantType.Bird)
        {
            curVariantType = VariantType.People;
        }
        else
        {
            curVariantType = VariantType.Bird;
        }
        return true;
    }
    /// <summary>
    /// 切换状态
    /// </summary>
    public void Variant()
    {
        // Always passes the opposite of the current form, so the inner call never returns false.
        VariantType tempType = VariantType.Bird;
        if (curVariantType == VariantType.Bird)
        {
            tempType = VariantType.People;
        }
        else
        { 
            tempType = VariantType.Bird;
        }

        Variant(tempType);
    }
}
