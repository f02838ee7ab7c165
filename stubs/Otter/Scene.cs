// Stand-in for the Otter framework's Scene: holds entities and graphics, pauses groups,
// and lets entities join or leave only between the steps of a frame. Draws nothing.
using System.Collections.Generic;
using System.Linq;

namespace Otter
{
    public class Scene
    {
        readonly List<Entity> entities = new List<Entity>();
        readonly List<Entity> adding = new List<Entity>();
        readonly List<Entity> removing = new List<Entity>();
        readonly HashSet<int> pausedGroups = new HashSet<int>();
        readonly List<Graphic> graphics = new List<Graphic>();
        internal readonly List<Collider> Colliders = new List<Collider>();
        internal bool Begun;

        public Scene()
        {
        }

        /// <summary>
        /// The width and height are dropped, so HalfWidth and HalfHeight always come from the
        /// game's size; in Otter a scene given its own size uses that instead.
        /// </summary>
        public Scene(int width, int height)
        {
        }

        public float CameraX { get; set; }
        public float CameraY { get; set; }
        public float HalfWidth { get { return Game.Instance.Width / 2f; } }
        public float HalfHeight { get { return Game.Instance.Height / 2f; } }
        // The stand-in has no pointer: the mouse stays at the top left corner of the window.
        public float MouseX { get { return CameraX; } }
        public float MouseY { get { return CameraY; } }
        public float Timer { get; private set; }

        public T Add<T>(T entity) where T : Entity
        {
            entity.Target = this;
            adding.Add(entity);
            return entity;
        }

        public void AddGraphic(Graphic graphic)
        {
            graphics.Add(graphic);
        }

        public List<T> GetEntities<T>() where T : Entity
        {
            return entities.OfType<T>().ToList();
        }

        public T GetEntity<T>() where T : Entity
        {
            return entities.OfType<T>().FirstOrDefault();
        }

        public void CenterCamera(float x, float y)
        {
            CameraX = x - HalfWidth;
            CameraY = y - HalfHeight;
        }

        public void PauseGroup(int group)
        {
            pausedGroups.Add(group);
        }

        public void ResumeGroup(int group)
        {
            pausedGroups.Remove(group);
        }

        public bool IsGroupPaused(int group)
        {
            return pausedGroups.Contains(group);
        }

        public virtual void Begin()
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

        internal void Remove(Entity entity)
        {
            if (!removing.Contains(entity))
                removing.Add(entity);
        }

        internal void RunUpdate()
        {
            var active = entities.Where(e => !IsGroupPaused(e.Group)).ToList();
            UpdateFirst();
            foreach (var entity in active)
                entity.UpdateFirst();
            Update();
            foreach (var entity in active)
                entity.RunUpdate();
            Timer++;
            Flush();
        }

        internal void RunRender()
        {
            Render();
            foreach (var entity in entities.ToList())
                entity.Render();
            Flush();
        }

        // Entities asked to join during Added() of others join in the same flush.
        internal void Flush()
        {
            while (adding.Count > 0)
            {
                var joining = adding.ToList();
                adding.Clear();
                foreach (var entity in joining)
                {
                    if (removing.Remove(entity) || entity.Scene != null)
                        continue;
                    entities.Add(entity);
                    entity.Scene = this;
                    if (entity.Collider != null)
                        Colliders.Add(entity.Collider);
                    entity.Added();
                }
            }
            foreach (var entity in removing.ToList())
            {
                if (entities.Remove(entity))
                {
                    Colliders.Remove(entity.Collider);
                    entity.Scene = null;
                }
            }
            removing.Clear();
        }
    }
}
