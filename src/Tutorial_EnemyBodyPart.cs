/*
 * Forwards hits on one collider region to its owning Tutorial_Enemy, tagged with this part's zone.
 * Every ReportDamageToEnemy method and GetDamage call DecreaseHealth, and every ReportHitToEnemy
 * method calls HitBodyPartAlive. The numbered variants do nothing different from one another.
 */
using UnityEngine;
public class Tutorial_EnemyBodyPart: MonoBehaviour  {
	/// <summary>
	/// Zone passed with each report; the receiving Tutorial_Enemy methods accept it without reading
	/// it.
	/// </summary>
	public enum HitZone {
		Head,
		Torso,
		Limbs
	}
    public Tutorial_EnemyBodyPart.HitZone bodyPart;
	/// <summary>
	/// Must be assigned, since every method dereferences it without a null check.
	/// </summary>
	public Tutorial_Enemy enemyBody;
	/// <summary>
	/// Routes to the death path that plays the kill animation with a false flag.
	/// </summary>
	public void ReportDamageToEnemy01() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	public void ReportDamageToEnemy02() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	public void ReportDamageToEnemy03() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	/// <summary>
	/// Routes to the other death path, which plays PlayerKillAnimation with true.
	/// </summary>
	public void ReportHitToEnemy01() {
		enemyBody.HitBodyPartAlive(this.bodyPart);
	}
	public void ReportHitToEnemy02() {
		enemyBody.HitBodyPartAlive(this.bodyPart);
	}
	public void ReportDamageToEnemy04() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	public void ReportDamageToEnemy05() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	public void ReportDamageToEnemy06() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	public void ReportHitToEnemy03() {
		enemyBody.HitBodyPartAlive(this.bodyPart);
	}
	public void ReportHitToEnemy04() {
		enemyBody.HitBodyPartAlive(this.bodyPart);
	}
	public void ReportHitToEnemy05() {
		enemyBody.HitBodyPartAlive(this.bodyPart);
	}
	public void ReportDamageToEnemy07() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	public void ReportHitToEnemy06() {
		enemyBody.HitBodyPartAlive(this.bodyPart);
	}
	/// <summary>
	/// Unnumbered but identical to the ReportDamageToEnemy methods.
	/// </summary>
	public void GetDamage() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	public void ReportDamageToEnemy08() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	public void ReportHitToEnemy07() {
		enemyBody.HitBodyPartAlive(this.bodyPart);
	}
	public void ReportDamageToEnemy09() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	public void ReportHitToEnemy08() {
		enemyBody.HitBodyPartAlive(this.bodyPart);
	}
	public void ReportDamageToEnemy10() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	public void ReportDamageToEnemy11() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	public void ReportDamageToEnemy12() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	public void ReportDamageToEnemy13() {
		enemyBody.DecreaseHealth(this.bodyPart);
	}
	public void ReportHitToEnemy09() {
		enemyBody.HitBodyPartAlive(this.bodyPart);
	}
	public void ReportHitToEnemy10() {
		enemyBody.HitBodyPartAlive(this.bodyPart);
	}
	public void ReportHitToEnemy11() {
		enemyBody.HitBodyPartAlive(this.bodyPart);
	}
	/// <summary>
	/// Last of the hit variants; it behaves like ReportHitToEnemy01.
	/// </summary>
	public void ReportHitToEnemy12() {
		enemyBody.HitBodyPartAlive(this.bodyPart);
	}
}
