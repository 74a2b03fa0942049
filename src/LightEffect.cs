/*
 * Makes a light pulse by moving its intensity up and down between lightMin and lightMax at durata
 * units per second, changing direction only once a bound has been crossed.
 */
using UnityEngine;

public class LightEffect : MonoBehaviour 
{
	private Light light;
	
	public float lightMin;
	public float lightMax;
	
	public float durata;
	
	private bool lightOff = true;
	
	void Start()
	{
		light =  transform.GetComponent<Light>();
	}
	
	void Update()
	{
		if(light.intensity < lightMin)
		{
			lightOff = true;
		}
		else if(light.intensity > lightMax)
		{
			lightOff = false;
		}
	
		if(lightOff)
			light.intensity += 1 * Time.deltaTime * durata;
		else
			light.intensity -= 1 * Time.deltaTime * durata;
	}
}
