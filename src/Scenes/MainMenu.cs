/*
 * Title screen. Load adds a full-size background button and a play button as UI objects, each with
 * its own click handler. Update exits on Escape, and passes the mouse position to ClickUIObjects
 * whenever the left button is up. Clicking the background spawns a Poo object at the mouse; the
 * play button loads level01. Both handlers return null.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using Shaed.Engine.Prefabs;
using Shaed.Objects;

namespace Shaed.Scenes
{
    class MainMenu: Scene
    {
        
        public MainMenu() : base()
        {
            name = "Main Menu";
            this.bounds = new Rectangle(0,0,1920,1080);
            this.backgroundColor = Color.LightBlue;
            camera = new Camera(this);
            camera.Zoom(1.0f);
            
        }

        public override void Load()
        {
            
            Button b = new Button(Assets.mainMenuBackground, MainMenuClicked);
            b.transform = new Transform(0,0,685,550);
            b.transform.origin = new Vector2(0f,0f);
            AddUIObject(b, 0, 0);
            Button b1 = new Button(Assets.mainMenuButton, PlayButtonClicked);
            // This button's transform is given negative width and height, with its origin at the
            // top-left corner.
            b1.transform = new Transform(0, 0, -685, -550);
            b1.transform.origin = new Vector2(0f, 0f);
            // Placed at (868, 600) in the 1920 by 1080 scene.
            AddUIObject(b1, 868, 600);
        }
        public string MainMenuClicked()
        {
            Poo p = new Poo();
            p.transform.position = Controller.GetMousePosition();
            AddGameObject(p);
            return null;
        }

        public string PlayButtonClicked()
        {
            LoadScene(Assets.level01);
            
            return null;
        }

        public override void Update(GameTime gameTime)
        {
            if (Controller.IsKeyDown(Keys.Escape))
            {
                Program.game.Exit();
            }
            // This tests for the button being up rather than for a click, so ClickUIObjects runs
            // on every update the button is not held.
            if (Controller.IsLeftButtonUp())
            {
                ClickUIObjects(Controller.GetMousePosition());
            }
        }
    }
}
