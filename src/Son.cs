/// <summary>
/// Seventeen sound names; each value is its position, from step_grass1 as zero.
/// </summary>
public enum Son {
	step_grass1, step_grass2, step_grass3, step_wood1, stairs,
	animal1, animal2, animal3, birds1, birds2, birds3,
	boat, water_shore, ascete1, ascete2, ascete3, sun
}
