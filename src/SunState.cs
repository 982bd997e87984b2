/*
 * Stores one sun setup: three RGB triples on a 0 to 255 scale, plus a vertical position and a
 * scale. setSunState sets them together and the getters read them back.
 */
using UnityEngine;
using System;

public class SunState : MonoBehaviour {
	public int id = 0;
	private float r;
	private float g;
	private float b;
	private float r2;
	private float g2;
	private float b2;
	private float r3;
	private float g3;
	private float b3;
	public float posY;
	public float scale;

	/// <summary>
	/// Checks that each array has exactly three entries, then that every entry lies in 0 to 255
	/// inclusive, before storing anything. For example {255,0,0} passes and {256,0,0} throws. On a
	/// throw the colours, posY and scale keep their old values.
	/// </summary>
	public void setSunState(int id, float[] rgb1, float[] rgb2, float[] rgb3, float y, float s){
		this.id = id;
		if(rgb1.Length!=3 || rgb2.Length!=3 || rgb3.Length!=3 ){  
			throw new UnityException("Les tab de couleurs du soleil doivent être composés de 3 couleurs"); 
		} 
		bool valuesOut=false;
		// Each loop stops at the first value out of range, and later loops are skipped once the
		// flag is set.
		for(int i=0; !valuesOut && i<rgb1.Length; ++i){
			if(rgb1[i]>255f || rgb1[i]<0f){
				valuesOut=true;
			}
		}
		for(int i=0; !valuesOut && i<rgb2.Length; ++i){
			if(rgb2[i]>255f || rgb2[i]<0f){
				valuesOut=true;
			}
		}
		for(int i=0; !valuesOut && i<rgb3.Length; ++i){
			if(rgb3[i]>255f || rgb3[i]<0f){
				valuesOut=true;
			}
		}
		if(!valuesOut){
				r = rgb1[0];	
				g = rgb1[1];	
				b = rgb1[2];
				r2 = rgb2[0];	
				g2 = rgb2[1];	
				b2 = rgb2[2];
				r3 = rgb3[0];	
				g3 = rgb3[1];	
				b3 = rgb3[2];
				posY = y;
				scale = s;
		}else{
			//Exception si les couleurs sont au dessus de 255 ou en dessous de 0
			throw new UnityException("Les valeurs des couleurs du soleil doivent etre comprises entre 0,255");
		}
	}

	private void Start () {
	
	}
	
	private void Update () {
	}
	public float[][] getRGB(){
		return new float[][]{new float[]{r,g,b}, new float[]{r2,g2,b2}, new float[]{r3,g3,b3}};
	}
	public float getPosY(){
		return posY;
	}
	public float getScale(){
		return scale;
	}
	public string toString(){
		return " RGB1 :" + r + "," + g + "," + b +  ", RGB2 :"+ r2 + "," + g2 + "," + b2 + ", RGB3 :"+ r3 + "," + g3 + "," + b3 +", Y :" + posY + ", scale : " + scale;
	}
}
