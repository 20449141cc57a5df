/*
 * Swaps a car's renderers to a single ghost material and back, and shows a ghost effect object
 * while the ghost look is on. ChangeGhost creates the effect if none exists. On the first call
 * after each restore, it saves the first renderer's material array from each renderer group and
 * fills every renderer in that group with ghostMaterial. ChangeCommon destroys the effect and
 * writes the saved arrays back. Which groups are touched depends on isTowUse and isModelCar, which
 * are read again on each call, so both methods must see the same flag values for the restore to
 * match the swap.
 */
using UnityEngine;

public class CarGhost : MonoBehaviour
{
    /// <summary>
    /// Ghost effect instance parented under the car. The field is never cleared. Once Destroy has
    /// taken effect, Unity's overloaded null comparison treats the instance as null, so a later
    /// ChangeGhost builds a new one.
    /// </summary>
    private GameObject curGhostEffect = null;

    /// <summary>
    /// Set by the first ChangeGhost and cleared by ChangeCommon; only a call that finds it false
    /// saves and swaps materials.
    /// </summary>
    private bool isGhost = false;

    public Material ghostMaterial;
	
    /// <summary>
    /// Outside tow mode, true swaps the seven MeshRenderer groups and false swaps the four
    /// SkinnedMeshRenderer groups.
    /// </summary>
    public bool isModelCar = true; // 是否是模型车

    /*IF 是 渲染车辆模型*/
    public MeshRenderer[] meshRenderer1;
    public MeshRenderer[] meshRenderer2;
    public MeshRenderer[] meshRenderer3;
    public MeshRenderer[] meshRenderer4;
    public MeshRenderer[] meshRenderer5;
    public MeshRenderer[] meshRenderer6;
    public MeshRenderer[] meshRenderer7;
	public SkinnedMeshRenderer[] skinnedMeshRenderer1;
	public SkinnedMeshRenderer[] skinnedMeshRenderer2;
	public SkinnedMeshRenderer[] skinnedMeshRenderer3;
	public SkinnedMeshRenderer[] skinnedMeshRenderer4;
	
	/// <summary>
	/// Saved arrays, one per renderer group, filled by ChangeGhost and read by ChangeCommon. Only
	/// element 0's materials are saved, and the restore writes that one array to every renderer in
	/// the group. An array stays null when its group was empty or never swapped, and the restore
	/// then leaves that group alone.
	/// </summary>
	private Material[] tempMaterial1;
	private Material[] tempMaterial2;
	private Material[] tempMaterial3;
	private Material[] tempMaterial4;
	private Material[] tempMaterial5;
	private Material[] tempMaterial6;
	private Material[] tempMaterial7;
	
	private Material[] tempSkinnedMaterial1;
	private Material[] tempSkinnedMaterial2;
	private Material[] tempSkinnedMaterial3;
	private Material[] tempSkinnedMaterial4;
	
	/// <summary>
	/// When true, both the mesh and the skinned groups are swapped and restored, whatever
	/// isModelCar holds.
	/// </summary>
	public bool isTowUse = false; // 是否是拖车
	
	void Start ()
    {
		
	}
	
	void Update ()
    {
	
	}

    /// <summary>
	/// 改变为鬼车渲染材质
	/// </summary>
	public void ChangeGhost()
	{
		// This check runs before the isGhost check, so a repeat call can rebuild an effect that
		// has gone but never makes a second one while the first exists. The effect is placed at
		// the car and parented under the CarEffect component's P_MiddleM, so that component must
		// be on this object.
		if(curGhostEffect==null)
        {
			curGhostEffect=Instantiate(GamePrefabsLoad.effectList["GhostEffect"]) as GameObject;
			curGhostEffect.transform.position=transform.position;
			curGhostEffect.transform.parent=GetComponent<CarEffect>().P_MiddleM.transform;
		}

        if (isGhost)
        {
            return;
        }
        isGhost = true;

        if (isTowUse)
        {
            // Calling ChangeGhost twice without ChangeCommon in between keeps these saved
            // arrays, so the original look can still be restored.
            tempMaterial1 = ChangeMaterialGhost(meshRenderer1);
            tempMaterial2 = ChangeMaterialGhost(meshRenderer2);
            tempMaterial3 = ChangeMaterialGhost(meshRenderer3);
            tempMaterial4 = ChangeMaterialGhost(meshRenderer4);
            tempMaterial5 = ChangeMaterialGhost(meshRenderer5);
            tempMaterial6 = ChangeMaterialGhost(meshRenderer6);
            tempMaterial7 = ChangeMaterialGhost(meshRenderer7);

            tempSkinnedMaterial1 = ChangeMaterialGhost(skinnedMeshRenderer1);
            tempSkinnedMaterial2 = ChangeMaterialGhost(skinnedMeshRenderer2);
            tempSkinnedMaterial3 = ChangeMaterialGhost(skinnedMeshRenderer3);
            tempSkinnedMaterial4 = ChangeMaterialGhost(skinnedMeshRenderer4);
        }
        else
        {
            if (isModelCar)
            {
                tempMaterial1 = ChangeMaterialGhost(meshRenderer1);
                tempMaterial2 = ChangeMaterialGhost(meshRenderer2);
                tempMaterial3 = ChangeMaterialGhost(meshRenderer3);
                tempMaterial4 = ChangeMaterialGhost(meshRenderer4);
                tempMaterial5 = ChangeMaterialGhost(meshRenderer5);
                tempMaterial6 = ChangeMaterialGhost(meshRenderer6);
                tempMaterial7 = ChangeMaterialGhost(meshRenderer7);
            }
            else
            {
                tempSkinnedMaterial1 = ChangeMaterialGhost(skinnedMeshRenderer1);
                tempSkinnedMaterial2 = ChangeMaterialGhost(skinnedMeshRenderer2);
                tempSkinnedMaterial3 = ChangeMaterialGhost(skinnedMeshRenderer3);
                tempSkinnedMaterial4 = ChangeMaterialGhost(skinnedMeshRenderer4);
            }
        }
	}
	
	/// <summary>
	/// 改变为鬼车渲染材质
	/// </summary>
	private Material[] ChangeMaterialGhost(MeshRenderer[] meshRenderer)
	{
		// Returns the first renderer's material array as it was before the swap, or null when the
		// group is empty.
		Material[] tempMaterial=null;
		if(meshRenderer.Length>0)
        {
			tempMaterial=meshRenderer[0].materials;
			int materialLenght=meshRenderer[0].materials.Length;
			// One ghost array, sized to the first renderer's slot count, is shared by the whole
			// group. For example, three renderers with a first renderer of two slots all receive
			// the same two-element array of ghostMaterial, whatever their own slot counts.
			Material[] matArray=new Material[materialLenght];
			for(int j=0;j<materialLenght;j++)
            {
				matArray[j]=ghostMaterial;
			}
			for(int i=0;i<meshRenderer.Length;i++)
            {
				meshRenderer[i].materials=matArray;
			}
		}
		return tempMaterial;
	}
	
	/// <summary>
	/// Same steps as the MeshRenderer overload, applied to skinned renderers.
	/// </summary>
	private Material[] ChangeMaterialGhost(SkinnedMeshRenderer[] meshRenderer)
	{
		Material[] tempMaterial = null;
		if(meshRenderer.Length>0)
        {
			tempMaterial=meshRenderer[0].materials;
			int materialLenght=meshRenderer[0].materials.Length;
			Material[] matArray=new Material[materialLenght];
			for(int j=0;j<materialLenght;j++)
            {
				matArray[j]=ghostMaterial;
			}
			for(int i=0;i<meshRenderer.Length;i++)
            {
				meshRenderer[i].materials=matArray;
			}
		}
		return tempMaterial;
	}
	
	/// <summary>
	/// 改变为普通渲染材质
	/// </summary>
    public void ChangeCommon()
	{
		// Destroy takes effect at the end of the frame and the field keeps its reference, so the
		// next ChangeGhost relies on Unity's null comparison to notice the effect has gone.
		if(curGhostEffect!=null)
        {
			Destroy(curGhostEffect);
		}
        // isGhost is cleared even when no swap has happened. The restore below can then run with
        // null saved arrays, which ChangeMaterialCommon skips.
        isGhost = false;
        if (isTowUse)
        {
            ChangeMaterialCommon(meshRenderer1, tempMaterial1);
            ChangeMaterialCommon(meshRenderer2, tempMaterial2);
            ChangeMaterialCommon(meshRenderer3, tempMaterial3);
            ChangeMaterialCommon(meshRenderer4, tempMaterial4);
            ChangeMaterialCommon(meshRenderer5, tempMaterial5);
            ChangeMaterialCommon(meshRenderer6, tempMaterial6);
            ChangeMaterialCommon(meshRenderer7, tempMaterial7);

            ChangeMaterialCommon(skinnedMeshRenderer1, tempSkinnedMaterial1);
            ChangeMaterialCommon(skinnedMeshRenderer2, tempSkinnedMaterial2);
            ChangeMaterialCommon(skinnedMeshRenderer3, tempSkinnedMaterial3);
            ChangeMaterialCommon(skinnedMeshRenderer4, tempSkinnedMaterial4);
        }
        else
        {
            if (isModelCar)
            {
                ChangeMaterialCommon(meshRenderer1, tempMaterial1);
                ChangeMaterialCommon(meshRenderer2, tempMaterial2);
                ChangeMaterialCommon(meshRenderer3, tempMaterial3);
                ChangeMaterialCommon(meshRenderer4, tempMaterial4);
                ChangeMaterialCommon(meshRenderer5, tempMaterial5);
                ChangeMaterialCommon(meshRenderer6, tempMaterial6);
                ChangeMaterialCommon(meshRenderer7, tempMaterial7);
            }
            else
            {
                ChangeMaterialCommon(skinnedMeshRenderer1, tempSkinnedMaterial1);
                ChangeMaterialCommon(skinnedMeshRenderer2, tempSkinnedMaterial2);
                ChangeMaterialCommon(skinnedMeshRenderer3, tempSkinnedMaterial3);
                ChangeMaterialCommon(skinnedMeshRenderer4, tempSkinnedMaterial4);
            }
        }
	}
		
	/// <summary>
	/// Writes the same saved array to every renderer in the group. A null saved array leaves each
	/// renderer unchanged, and an empty group does nothing.
	/// </summary>
	private void ChangeMaterialCommon(MeshRenderer[] meshRenderer,Material[] tempMaterial)
	{
		 if(meshRenderer.Length>0)
         {
			for(int i=0;i<meshRenderer.Length;i++)
            {
				 if(meshRenderer[i].materials!=null && tempMaterial!=null)
                 {
					meshRenderer[i].materials=tempMaterial;
				 }
			}
		}
	}
	
	/// <summary>
	/// Skinned counterpart of the restore above, with the same handling of null and empty input.
	/// </summary>
	private void ChangeMaterialCommon(SkinnedMeshRenderer[] meshRenderer,Material[] tempMaterial)
	{
		if(meshRenderer.Length>0)
        {
			for(int i=0;i<meshRenderer.Length;i++)
            {
				if(meshRenderer[i].materials!=null && tempMaterial !=null)
                {
					meshRenderer[i].materials=tempMaterial;
				}
			}
		}			
	}

}
