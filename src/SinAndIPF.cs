/*
 * Maps an input to a bounded step that is symmetric about zero: a sine rising to max1 inside
 * ±changeX, and minusk/x ± max2 beyond it.
 */
using UnityEngine;

// 用sin和逆比例函数求出像能变为切线形态的映射
public class SinAndIPF {
	private float changeX;					// 逆比例函数和sin函数转换点
	private float max1, max2;				// sin的值上下限**
	private float minusk;					// 逆比例函数的系数乘变换点和变换点切线斜率的负值

	public SinAndIPF( float changeX, float max1, float max2 ) {
		this.changeX 	= changeX;
		this.max1		= max1;
		this.max2		= max2;

		// For (50, 0.08, 0.1) minusk is 1, so x=100 gives 0.11.
		minusk 		= -1 * ( max1 - max2 ) * changeX;		
	}

	public float Calculate( float x ) {
		if ( -changeX < x && x < changeX ) {
			float sinx = x * Mathf.PI / ( 2 * changeX );
			return Mathf.Sin( sinx ) * (max1);

		} else if ( x >= changeX ) {
			return minusk / x + max2;
		}

		return minusk / x - max2;
	}

}
