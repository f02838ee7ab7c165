// Stand-in for the Otter framework's Entity, Component and Particle.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Otter
{
    public class Entity
    {
        readonly List<Graphic> graphics = new List<Graphic>();
        readonly List<Component> components = new List<Component>();
        Collider collider;
        internal Scene Target;

        public Entity(float x = 0, float y = 0, Graphic graphic = null, Collider collider = null)
        {
            X = x;
            Y = y;
            if (graphic != null)
                AddGraphic(graphic);
            Collider = collider;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public int Layer { get; set; }
        public int Group { get; set; }
        public float Timer { get; private set; }
        public Scene Scene { get; internal set; }

        public Graphic Graphic
        {
            get { return graphics.FirstOrDefault(); }
            set
            {
                graphics.Clear();
                if (value != null)
                    graphics.Add(value);
            }
        }

        public Collider Collider
        {
            get { return collider; }
            set
            {
                if (Scene != null)
                {
                    Scene.Colliders.Remove(collider);
                    if (value != null)
                        Scene.Colliders.Add(value);
                }
                collider = value;
                if (value != null)
                    value.Entity = this;
            }
        }

        public void AddGraphic(Graphic graphic)
        {
            graphics.Add(graphic);
        }

        public void SetHitbox(int width, int height, params int[] tags)
        {
            Collider = new BoxCollider(width, height, tags);
        }

        public void SetHitbox(int width, int height, params Enum[] tags)
        {
            Collider = new BoxCollider(width, height, Collider.ToInts(tags));
        }

        public T AddComponent<T>(T component) where T : Component
        {
            components.Add(component);
            component.Entity = this;
            return component;
        }

        public void AddComponents(params Component[] added)
        {
            foreach (var component in added)
                AddComponent(component);
        }

        public void RemoveComponent(Component component)
        {
            components.Remove(component);
        }

        public List<T> GetEntities<T>() where T : Entity
        {
            return Scene.GetEntities<T>();
        }

        public void RemoveSelf()
        {
            (Scene ?? Target)?.Remove(this);
        }

        public virtual void Added()
        {
        }

        public virtual void UpdateFirst()
        {
        }

        public virtual void Update()
        {
        }

        public virtual void Render()
        {
        }

        internal void RunUpdate()
        {
            Update();
            foreach (var component in components.ToList())
                component.Update();
            foreach (var graphic in graphics)
                graphic.Update();
            Timer++;
        }
    }

    public class Component
    {
        public Entity Entity { get; internal set; }

        public virtual void Update()
        {
        }
    }

    // Moves along SpeedDir (degrees) and leaves the scene after Delay + LifeSpan frames.
    public class Particle : Entity
    {
        /// <summary>
        /// The source, width and height are ignored, so a particle here has no graphic; Otter's
        /// Particle builds its image from them.
        /// </summary>
        public Particle(float x, float y, string source, int width, int height) : base(x, y)
        {
        }

        public int FrameCount { get; set; }
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
        public float OriginX { get; set; }
        public float OriginY { get; set; }
        public float SpeedDir { get; set; }
        public float SpeedLen { get; set; }
        public float FinalSpeedLen { get; set; }
        public int AdvanceSteps { get; set; }
        public int LifeSpan { get; set; }
        public int Delay { get; set; }
        public float ScaleX { get; set; }
        public float ScaleY { get; set; }
        public bool LockScaleRatio { get; set; }
        public float Angle { get; set; }
        public bool FlipX { get; set; }
        public bool FlipY { get; set; }
        public Func<float, float> Ease { get; set; }

        public override void Update()
        {
            if (Timer < Delay)
                return;
            X += Util.PolarX(SpeedDir, SpeedLen);
            Y += Util.PolarY(SpeedDir, SpeedLen);
            if (Timer >= Delay + LifeSpan)
                RemoveSelf();
        }
    }
}
