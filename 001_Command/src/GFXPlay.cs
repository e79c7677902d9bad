	/*
	 * Spawns particle effect objects by resource name and attaches them to, or places them beside,
	 * a game object. Each one is recorded in gfxList under a key made of the owner's instance ID,
	 * the effect name and an optional extra label. CreateEffectObject loads the object and
	 * ScaleEffect sizes it. HideEffect, StopGfx and the GameObject-based Stop overloads later
	 * silence it by stopping its particles, deactivating and detaching it, but they keep the
	 * object; Stop(string) instead finds effects by name and destroys them. A later play with the
	 * same key replaces the stored reference without stopping the earlier object.
	 */
	using UnityEngine;
	using System.Collections;
	using System.Collections.Generic;

	public class GFXPlay : Singleton<GFXPlay> {
		/// <summary>
		/// Keys are the owner's instance ID as decimal text followed by the effect name and extra
		/// label, e.g. ID 1234 with "hit" and "" gives "1234hit"; entries outlive hiding and are
		/// removed only by Stop(GameObject, string).
		/// </summary>
		private Dictionary<string, GameObject> gfxList = new Dictionary<string, GameObject>();

		private GameObject CreateEffectObject( string _name ) {
			GameObject gfxRes = Singleton< LocalAssetMgr >.Instance.Load_Effect( _name );
			// A missing resource yields an empty new GameObject, so callers still get an object to
			// parent and scale, just without particles.
			if ( gfxRes == null ) {
				return new GameObject();
			}

			// Naming the object after the effect is what lets Stop(string) find it later through
			// GameObject.Find.
			gfxRes.name = _name;
			return gfxRes;
		}
		/// <summary>
		/// 播放一个特效
		/// </summary>
		public GameObject Play( GameObject _obj, string _gfxName, string _extraRecordName = "", float _deadTime = -1, float _heightOffset = 0, float _scale = 1 ) {
			// A set DebugScene.StopEffect flag or an empty name makes this return null before
			// anything is created.
			if ( DebugScene.StopEffect )
				return null;
			if ( string.Empty == _gfxName )
				return null;

			GameObject gfx = CreateEffectObject( _gfxName );
			// Parented to _obj, the effect follows it; rotation is copied once and localPosition
			// below lifts it _heightOffset along _obj's local Y axis.
			gfx.transform.parent = _obj.transform;
			gfx.transform.rotation = _obj.transform.rotation;

			// The caller's scale is multiplied by the global model scale, e.g. _scale 2 with
			// ModelScale 0.5 gives 1.
			_scale *= Singleton< GeneralDefine >.Instance.ModelScale;
			ScaleEffect( gfx, _scale );

			gfx.transform.localPosition = new Vector3( 0, _heightOffset, 0 );
			// Any negative _deadTime, including the default -1, leaves the effect running until
			// stopped; zero or more schedules HideEffect on the Launch coroutine runner, which
			// leaves the gfxList record in place.
			if ( _deadTime >= 0 ) {
				Launch.Coroutine( HideEffect( gfx, _deadTime ) );
			}

			//记录特效对象
			gfxList[ _obj.GetInstanceID() + _gfxName + _extraRecordName ] = gfx;

			//FightObject 上的时间缩放功能用到了特效
			BaseObject baseObj = _obj.GetComponent<BaseObject>();
			// Registration with timeScaleBehaviour happens only when _obj carries a BaseObject
			// component.
			if ( baseObj != null ) {
				baseObj.timeScaleBehaviour.AddEffect( gfx );
			}
			return gfx;
		}

		private IEnumerator HideEffect( GameObject _effect, float _waitTime ) {
			yield return new WaitForSeconds( _waitTime );

			// WaitForSeconds counts scaled time; the null check also covers an effect destroyed
			// meanwhile, since Unity's == reports destroyed objects as null.
			if ( _effect != null ) {
				_effect.SetActive( false );
				_effect.transform.parent = null;
				StopGfx( _effect );
			}
		}

		/// <summary>
		/// Sets an absolute scale and rebuilds startSize and startSpeed from the base values stored
		/// in ParticleSystemList, so repeated calls do not compound: base size 0.4 at scale 1.5
		/// gives 0.6 every time. The three lists are read at the same index, so the scale and speed
		/// lists need at least as many entries as particleSystemList.
		/// </summary>
		private void ScaleEffect( GameObject gfx, float _scale ) {
			gfx.transform.localScale = new Vector3( _scale, _scale, _scale );
			ParticleSystemList psList = gfx.GetComponent<ParticleSystemList>();
			if ( psList != null ) {
				int index = psList.particleSystemList.Count;

				for ( int i = 0; i < index; i++ ) {
					ParticleSystem ps = psList.particleSystemList[i];
					if ( ps == null )
						continue;
					float tSize = psList.particleSystemScaleList[i];
					float tSpeed = psList.particleSystemSpeedList[i];
					ps.startSize = tSize * _scale;
					ps.startSpeed = tSpeed * _scale;
				}
			}
		}

		/// <summary>
		/// Like Play, but the effect is not parented: it is placed once at the owner's world
		/// position raised by _heightOffset on world Y and does not follow the owner afterwards;
		/// nothing is returned.
		/// </summary>
		public void PlayInPos( GameObject _obj, string _gfxName, string _extraRecordName = "", float _deadTime = -1, float _heightOffset = 0, float _scale = 1 ) {
			if ( DebugScene.StopEffect )
				return;
			if ( string.Empty == _gfxName )
				return;

			GameObject gfx = CreateEffectObject( _gfxName );
			gfx.transform.rotation = _obj.transform.rotation;

			_scale *= Singleton< GeneralDefine >.Instance.ModelScale;
			ScaleEffect( gfx, _scale );

			gfx.transform.position = _obj.transform.position + new Vector3( 0, _heightOffset );
			if ( _deadTime >= 0 ) {
				Launch.Coroutine( HideEffect( gfx, _deadTime ) );
			}

			//记录特效对象
			gfxList[ _obj.GetInstanceID() + _gfxName + _extraRecordName ] = gfx;

			//FightObject 上的时间缩放功能用到了特效
			BaseObject baseObj = _obj.GetComponent<BaseObject>();
			if ( baseObj != null ) {
				baseObj.timeScaleBehaviour.AddEffect( gfx );
			}
		}


		/// <summary>
		/// 在指定位置播放一个特效
		/// </summary>
		public void Play( GameObject _obj, Vector3 _pos, string _gfxName, float _scale = 1.0f ) {
			// This overload skips the DebugScene.StopEffect check, the hide timer and time-scale
			// registration; _obj supplies only rotation and the key, which carries no extra label.
			if ( string.Empty == _gfxName )
				return;

			GameObject gfx = CreateEffectObject( _gfxName );
			gfx.transform.rotation = _obj.transform.rotation;

			_scale *= Singleton< GeneralDefine >.Instance.ModelScale;
			ScaleEffect( gfx, _scale );

			gfx.transform.position = _pos;

			//记录特效对象
			gfxList[ _obj.GetInstanceID() + _gfxName ] = gfx;
		}
		/// <summary>
		/// True while the key is recorded, even if the effect was hidden, stopped by
		/// Stop(GameObject) or destroyed.
		/// </summary>
		public bool IsShow( string buffKey ) {
			return gfxList.ContainsKey( buffKey );
		}

		/// <summary>
		/// The key must be recorded (see IsShow), since the dictionary indexer throws
		/// KeyNotFoundException otherwise; after reparenting to followGo, the local position, now
		/// relative to followGo, is passed through SetX with offsetValue.
		/// </summary>
		public void ShowEffect( string buffKey, bool isShow, GameObject followGo, float offsetValue ) {
			gfxList[buffKey].SetActive( isShow );
			gfxList[buffKey].transform.parent = followGo.transform;
			gfxList[buffKey].transform.localPosition = gfxList[buffKey].transform.localPosition.SetX( offsetValue );
		}


		/// <summary>
		/// 获取播放特效的播放时间
		/// </summary>
		public float GetEffectRecord( GameObject _obj, string _gfxName ) {
			// Looked up without an extra label, so effects recorded with one are not found and
			// give 0; a recorded but destroyed effect also gives 0, otherwise the record field of
			// its ParticleSystemList is returned.
			if ( !gfxList.ContainsKey( _obj.GetInstanceID() + _gfxName ) ) {
				return 0;
			}

			GameObject gfx = gfxList[_obj.GetInstanceID() + _gfxName];
			if ( gfx == null ) {
				return 0;
			}

			var psList = gfx.GetComponent<ParticleSystemList>();
			return psList.record;
		}

		/// <summary>
		/// 停止一个特效
		/// </summary>
		public void Stop( GameObject _obj, string _gfxName ) {
			// Same key rule as GetEffectRecord; unlike Stop(GameObject), the entry is removed once
			// the object is stopped, so IsShow then reports false.
			if ( !gfxList.ContainsKey( _obj.GetInstanceID() + _gfxName ) ) {
				return;
			}

			GameObject gfx = gfxList[_obj.GetInstanceID() + _gfxName];
			if ( gfx == null ) {
				return;
			}

			StopGfx( gfx );
			gfxList.Remove( _obj.GetInstanceID() + _gfxName );
		}

		/// <summary>
		/// Matches keys that begin with the owner's ID when no further digit follows it. Entries
		/// are stopped but stay recorded.
		/// </summary>
		public void Stop( GameObject _obj ) {
			// With ID 12, keys "12hit" and "12" match, while "123hit", which belongs to ID 123,
			// does not because the character after "12" is a digit.
			string id = _obj.GetInstanceID().ToString();
			foreach ( var item in gfxList ) {
				if ( item.Value != null ) {
					if ( item.Key.StartsWith( id ) && ( item.Key.Length == id.Length || !char.IsDigit( item.Key[id.Length] ) ) ) {
						StopGfx( item.Value );
					}
				}
			}
		}

		/// <summary>
		/// Stops and clears each particle system with its children and turns off emission, using
		/// ParticleSystemList when present and otherwise every ParticleSystem under the object,
		/// inactive ones included; the object is then deactivated and detached but kept.
		/// </summary>
		private void StopGfx( GameObject gfx ) {
			if ( gfx == null ) {
				return;
			}

			var psList = gfx.GetComponent<ParticleSystemList>();
			if ( psList != null ) {
				foreach ( var i in psList.particleSystemList ) {
					if ( i != null ) {
						i.Stop( true );
						i.Clear( true );
						i.enableEmission = false;
					}
				}
			} else {
				var psArray = gfx.GetComponentsInChildren<ParticleSystem>( true );
				foreach ( var i in psArray ) {
					if ( i != null ) {
						i.Stop( true );
						i.Clear( true );
						i.enableEmission = false;
					}
				}
			}
			gfx.SetActive( false );
			gfx.transform.parent = null;
		}

		/// <summary>
		/// 停止一个特效
		/// </summary>
		public void Stop( string _gfxName ) {
			// GameObject.Find returns only active objects, so effects already deactivated by
			// StopGfx or HideEffect are not reached here.
			GameObject gfx = GameObject.Find( _gfxName );

			while ( gfx != null ) {
				bool bDestoyed = false;

				ParticleSystem[] particleSystems = gfx.GetComponentsInChildren<ParticleSystem>( true );
				// An object with any particle system is destroyed and the search repeats for the
				// next object with that name; one without any only has its legacy ParticleEmitter
				// emission switched off, and the loop ends there.
				if ( particleSystems.Length > 0 ) {
					gfx.Destroy();
					bDestoyed = true;
				}

				if ( !bDestoyed ) {
					ParticleEmitter[] particleEmitters = gfx.GetComponentsInChildren<ParticleEmitter>( true );
					foreach ( ParticleEmitter particleEmitter in particleEmitters ) {
						particleEmitter.emit = false;
					}
				}

				if ( !bDestoyed ) {
					break;
				}

				gfx = GameObject.Find( _gfxName );
			}
		}
	}
