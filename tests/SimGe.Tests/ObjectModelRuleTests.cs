/*
 * Checks rules the object model enforces on itself. These cover how PostProcess marks the
 * management subtree and SeparateMom removes it, HLA 1.3 class paths, and names taken from time
 * and tag categories. They also cover the transportation requirement of interaction classes and
 * reparenting, with its event flow and cycle guard.
 */
using SimGe.ObjectModel;
using SimGe.Properties;
using Xunit;

namespace SimGe.Tests
{
    public class ObjectModelRuleTests
    {
        [Fact]
        public void ManagerSubtreeBecomesReadOnlyMomAndIsSeparated()
        {
            COmt om = ModelBuilder.CarModel();
            // GetChildByName finds nodes at any depth, since Car and Fire sit below their roots.
            COmtElement objectRoot = om.GetChildByName("HLAobjectRoot");
            COmtOC manager = new COmtOC { Name = "HLAmanager" };
            objectRoot.AppendChild(manager);
            COmtOC federate = new COmtOC { Name = "HLAfederate" };
            manager.AppendChild(federate);
            federate.AppendChild(new COmtAttribute("HLAfederateHandle", OmtElementTypes.BuiltIn));

            // After PostProcess, classes under HLAmanager are Mom elements, read-only and with the
            // MIM class icon, while user classes such as Car stay UserDefined.
            om.PostProcess();

            Assert.Equal(OmtElementTypes.Mom, federate.ElementType);
            Assert.True(federate.IsReadOnly);
            Assert.Equal("/SimGe;component/Resources/OmtClassMim16.png", federate.Image);
            Assert.Equal(OmtElementTypes.UserDefined, om.GetChildByName("Car").ElementType);

            // SeparateMom removes the whole manager subtree and leaves user classes in place.
            om.SeparateMom();

            Assert.Null(om.GetChildByName("HLAmanager"));
            Assert.NotNull(om.GetChildByName("Car"));
        }

        [Fact]
        public void ClassNamesFollowTheHla13PathFromTheRoot()
        {
            COmt om = ModelBuilder.CarModel();
            COmtOC vehicle = new COmtOC { Name = "Vehicle" };
            om.GetChildByName("HLAobjectRoot").AppendChild(vehicle);
            COmtOC truck = new COmtOC { Name = "Truck" };
            vehicle.AppendChild(truck);

            // The HLA prefix is dropped from the root, and each class adds its name after a dot.
            Assert.Equal("ObjectRoot", ((COmtOC)om.GetChildByName("HLAobjectRoot")).FullyQualifiedNameHLA13);
            Assert.Equal("ObjectRoot.Vehicle.Truck", truck.FullyQualifiedNameHLA13);
            Assert.Equal("InteractionRoot.Fire", ((COmtIC)om.GetChildByName("Fire")).FullyQualifiedNameHLA13);
        }

        [Fact]
        public void TimeAndTagEntriesAreNamedByTheirCategory()
        {
            COmtTimeRepresentation time = new COmtTimeRepresentation();
            Assert.Equal("timeStamp", time.Name);
            // The name follows the category on every change, not only at construction.
            time.Category = OmtTimeCategory.lookahead;
            Assert.Equal("lookahead", time.Name);

            COmtTag tag = new COmtTag { Category = OmtTagsType.requestUpdateTag };
            Assert.Equal("requestUpdateTag", tag.Name);
        }

        [Fact]
        public void InteractionClassNeedsATransportation()
        {
            COmtIC ic = new COmtIC { Name = "Fire" };
            // Without a transportation the error is ValidationError1; once one is set the error is
            // null, not empty.
            Assert.Equal(Strings.ValidationError1, ic.Error);

            ic.Transportation = new COmtTransportation { Name = "HLAreliable" };
            Assert.Null(ic.Error);
        }

        [Fact]
        public void MovedClassLeavesItsOldParentAndCannotGoUnderItsOwnSubclass()
        {
            COmt om = ModelBuilder.CarModel();
            COmtElement objectRoot = om.GetChildByName("HLAobjectRoot");
            COmtOC vehicle = new COmtOC { Name = "Vehicle" };
            objectRoot.AppendChild(vehicle);
            COmtElement car = om.GetChildByName("Car");

            // Setting ParentUI moves the element: it joins the new parent and leaves the old one.
            car.ParentUI = vehicle;

            Assert.Same(vehicle, car.Parent);
            Assert.DoesNotContain(car, objectRoot.Children);
            int selections = 0, relations = 0;
            objectRoot.SelectedItemChanged += delegate { selections++; };
            objectRoot.RelationChanged += delegate { relations++; };
            car.IsSelected = true;
            car.OnRelationChanged(car, System.EventArgs.Empty);
            // Car's events reach objectRoot through Vehicle and are counted once each, not twice.
            Assert.Equal(1, selections);
            Assert.Equal(1, relations);

            // Putting a class under its own subclass throws ArgumentException and leaves both
            // parents as they were.
            Assert.Throws<System.ArgumentException>(() => vehicle.ParentUI = car);
            Assert.Same(objectRoot, vehicle.Parent);
            Assert.DoesNotContain(vehicle, car.Children);
        }
    }
}
