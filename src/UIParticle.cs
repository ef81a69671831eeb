/*
 * Lets a ParticleSystem render as an NGUI widget: texture, material and shader are read from the
 * particle renderer's shared material and cannot be set. In play mode, OnUpdate copies that
 * material whenever its render queue differs from the widget's draw call, so particles sort with
 * the panel; OnDisable destroys the copy and restores the material captured in Start.
 */
using UnityEngine;
using System;


[RequireComponent(typeof(ParticleSystem))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/Support/NGUI Particle")]
public class UIParticle : UIWidget {
	Material material_;
	Material orgMaterial_;

	public override Texture mainTexture {
		get {
			return particleSystem.renderer.sharedMaterial.mainTexture;
		}
		set {
			throw new NotImplementedException ( GetType () + " has no mainTexture setter" );
		}
	}

	public override Material material {
		get {
			return particleSystem.renderer.sharedMaterial;
		}
		set {
			throw new NotImplementedException ( GetType () + " has no material setter" );
		}
	}

	public override Shader shader {
		get {
			return particleSystem.renderer.sharedMaterial.shader;
		}
		set {
			throw new NotImplementedException ( GetType () + " has no shader setter" );
		}
	}

	override protected void OnUpdate () {
		base.OnUpdate ();

		if ( !Application.isPlaying ) {
			return;
		}

		if ( drawCall == null ) {
			return;
		}

		// Once the copy is assigned it becomes the shared material, so a new copy is made only
		// when the draw call's queue changes, and the old copy is destroyed first.
		if ( particleSystem.renderer.sharedMaterial.renderQueue != drawCall.renderQueue ) {
			if ( material_ != null ) {
				Destroy ( material_ );
			}
			material_ = new Material ( particleSystem.renderer.sharedMaterial );
			material_.renderQueue = drawCall.renderQueue;
			particleSystem.renderer.material = material_;
		}

	}

	override protected void OnDisable () {
		if ( material_ != null ) {
			Destroy ( material_ );
			material_ = null;
			particleSystem.renderer.sharedMaterial = orgMaterial_;
		}
		base.OnDisable ();
	}

	void Start () {
		orgMaterial_ = particleSystem.renderer.sharedMaterial;

		base.Start ();
	}

	public override bool hasVertices { get { return true; } }
}
