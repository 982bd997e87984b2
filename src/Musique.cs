// In the order of SoundManager.musics, whose index is the id that load() takes.
public enum Musique {
	musique_ilot, musique_bato, musique_village, musique_autruche
}
