/*
 * Ship wreckage pieces built from hand-set polygon outlines: the constructor picks a vertex list
 * by piece number, builds a polygon body and geom from it and places the body. It then sets the
 * geom tag that the Player collision handler reads. Pieces 1 to 4 have their own outlines and any
 * other number gets the power-module outline; tag Sticky goes to 5, Bounce goes to 2 and shipPiece
 * goes to every other number.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Collisions;

namespace SpaceEscape.Objects
{
    class ShipPiece : PShape
    {
        public ShipPiece(Vector2 position, Texture2D texture, float mass, int piece)
            : base(position, texture, mass)
        {
            Vertices ver = new Vertices(initShip(piece));
            body = BodyFactory.Instance.CreatePolygonBody(ver, mass);
            body.Position = position;
            geom = GeomFactory.Instance.CreatePolygonGeom(body, ver, 0);
            // The constructor assigns the tag last, so its choice is final: piece 7, for example,
            // takes the power-module outline but is tagged shipPiece.
            if (piece == 5)
            {
                geom.Tag = "Sticky";
            }
            else if (piece == 2)
            {
                geom.Tag = "Bounce";
            }
            else
            {
                geom.Tag = "shipPiece";
            }
        }

        private List<Vector2> initShip(int piece)
        {

            // Only 1 to 4 match a case; 5, 0, negative and larger values all fall to the default
            // outline.
            switch (piece)
            {
                case (1):
                    return initShip1();

                case (2):
                    return initShip2();

                case (3):
                    return initShip3();

                case (4):
                    return initShip4();

                default:
                    return initShip5();

            }

        }

        private List<Vector2> initShip1() //Engine
        {
            List<Vector2> vertices = new List<Vector2>();

            // There are seventeen points, starting at the left edge, running along the top to x =
            // 150 and then back along the bottom; the outline spans 150 by 75.
            vertices.Add(new Vector2(0, 56f));
            vertices.Add(new Vector2(5f, 33f));
            vertices.Add(new Vector2(28f, 26f));
            vertices.Add(new Vector2(38f, 17f));
            vertices.Add(new Vector2(51f, 9f));
            vertices.Add(new Vector2(63f, 5));
            vertices.Add(new Vector2(88, 0f));
            vertices.Add(new Vector2(103f, 3f));
            vertices.Add(new Vector2(115, 6));
            vertices.Add(new Vector2(127f, 13));
            vertices.Add(new Vector2(134f, 19f));
            vertices.Add(new Vector2(150f, 35f));
            vertices.Add(new Vector2(126f, 75));
            vertices.Add(new Vector2(91f, 75f));
            vertices.Add(new Vector2(75, 60f));
            vertices.Add(new Vector2(46, 67));
            vertices.Add(new Vector2(17f, 67f));


            return vertices;
        }
        private List<Vector2> initShip2() //main body
        {
            List<Vector2> vertices = new List<Vector2>();


            // There are fourteen points, running from the left along the top to x = 150 and back
            // along the bottom; the outline spans 150 by 60.
            vertices.Add(new Vector2(0, 48 ));       
            vertices.Add(new Vector2(8, 30));      
            vertices.Add(new Vector2(19, 15));       
            vertices.Add(new Vector2(99, 15));        
            vertices.Add(new Vector2(110, 0));    
            vertices.Add(new Vector2(141, 4));   
            vertices.Add(new Vector2(150, 27));     
            vertices.Add(new Vector2(150, 43));   
            vertices.Add(new Vector2(142, 53));   
            vertices.Add(new Vector2(122, 58));  
            vertices.Add(new Vector2(100, 60));  
            vertices.Add(new Vector2(68, 59));   
            vertices.Add(new Vector2(41, 57));    
            vertices.Add(new Vector2(19, 53));
            geom.Tag = "Bounce";
            return vertices;
        }


        private List<Vector2> initShip3() //right booster
        {
            List<Vector2> vertices = new List<Vector2>();



            // This is a six-point hexagon 100 wide and 23 tall, pointed at x = 0 and x = 100 on y
            // = 11, with flat top and bottom edges between x = 10 and x = 92.
            vertices.Add(new Vector2(0, 11));       
            vertices.Add(new Vector2(10, 0));       
            vertices.Add(new Vector2(92, 0));       
            vertices.Add(new Vector2(100, 11));      
            vertices.Add(new Vector2(92, 23));     
            vertices.Add(new Vector2(10, 23));      
            

            return vertices;
        }
        private List<Vector2> initShip4() //left booster
        {
            List<Vector2> vertices = new List<Vector2>();

            // There are nine points, running from the left over the top to the right and back
            // along the bottom; the outline spans 120 by 70.
            vertices.Add(new Vector2(0, 41));
            vertices.Add(new Vector2(22, 13));
            vertices.Add(new Vector2(74, 0));
            vertices.Add(new Vector2(101, 14));
            vertices.Add(new Vector2(120, 39));
            vertices.Add(new Vector2(113, 70));
            vertices.Add(new Vector2(77, 70));   
            vertices.Add(new Vector2(63, 44));  
            vertices.Add(new Vector2(33, 49));  
         
            return vertices;
        }

        private List<Vector2> initShip5() //Power Module
        {
            List<Vector2> vertices = new List<Vector2>();

            // There are fifteen points, running from the left over the top, down the right side
            // and back up the left; the outline spans 125 by 125.
            vertices.Add(new Vector2(0, 33));  
            vertices.Add(new Vector2(14, 14));      
            vertices.Add(new Vector2(42, 0));       
            vertices.Add(new Vector2(78, 10));       
            vertices.Add(new Vector2(104, 8));       
            vertices.Add(new Vector2(125, 25));      
            vertices.Add(new Vector2(125, 50));      
            vertices.Add(new Vector2(100, 94));     
            vertices.Add(new Vector2(78, 102));      
            vertices.Add(new Vector2(52, 125));      
            vertices.Add(new Vector2(35, 120));      
            vertices.Add(new Vector2(18, 104));     
            vertices.Add(new Vector2(20, 86));     
            vertices.Add(new Vector2(6, 65));       
            vertices.Add(new Vector2(0, 40));
            geom.Tag = "Sticky";
            return vertices;
        }
    }


}
