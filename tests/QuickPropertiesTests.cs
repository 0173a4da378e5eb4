/*
 * Tests how quick-property object types, their subtypes and their properties are written to a
 * customization file and read back, and which of them saving drops. Each test builds types in the
 * section's menu group, saves and reopens the section through the base class, and then looks the
 * types up by class name. The first test checks that names, dispids, states, categories, guids and
 * subtypes come back, for both the ObjectTypes list and the rollover tooltip list. The second test
 * checks that only properties marked for use are kept, and that a type or subtype left with none
 * is not written.
 */
using System.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Customization.Tests
{
    /// <summary>Object types of quick properties and rollover tool tips.</summary>
    public class QuickPropertiesTests : SectionTest
    {
        /// <summary>
        /// Only properties in the Use state are saved, so this helper sets it on every property
        /// meant to survive the round trip.
        /// </summary>
        static ObjectProperty Used(string name, int dispid)
        {
            ObjectProperty property = new ObjectProperty(name, dispid);
            property.state = ePropertyState.Use;
            return property;
        }

        static ObjectType Find(ObjectTypeCollection types, string className)
        {
            // Returns null for a class name that is not in the list, which the second test relies
            // on, and throws if two types share that name.
            return types.Cast<ObjectType>().SingleOrDefault(t => t.ClassName == className);
        }

        [Fact]
        public void ObjectTypesAndTheirPropertiesAreReadBackIntoTheirCollection()
        {
            CustomizationSection cs = NewSection("QP");
            ObjectType line = new ObjectType("AcDbLine", "Line", true);
            line.PropertyCollection = new PropertyCollection();
            line.PropertyCollection.Add(Used("Color", 62));
            // A category holds properties in its PropertyList and is stored among the type's
            // properties; 3 is its categoryId.
            ObjectPropertyCategory geometry = new ObjectPropertyCategory("Geometry", 3);
            ObjectProperty length = Used("Length", -23);
            length.guid = "{8B2B2F33-5D6C-4E5C-9D8A-0F1E2D3C4B5A}";
            // The guid and compareByGuid flag are set so the test can check they come back
            // unchanged.
            length.compareByGuid = true;
            geometry.PropertyList.Add(length);
            line.PropertyCollection.Add(geometry);
            cs.MenuGroup.ObjectTypes.Add(line);

            ObjectType block = new ObjectType("AcDbBlockReference", "Block Reference", true);
            // A subtype carries the parent class name, a display name, the entity flag and a GUID,
            // along with its own property collection.
            ObjectSubtype dynamicBlock = new ObjectSubtype("AcDbBlockReference", "Dynamic Block", true, "{5C2E1E44-1A2B-4C3D-8E9F-A0B1C2D3E4F5}");
            dynamicBlock.PropertyCollection = new PropertyCollection();
            dynamicBlock.PropertyCollection.Add(Used("Name", 1));
            block.SubtypeList.Add(dynamicBlock);
            cs.MenuGroup.ObjectTypes.Add(block);

            ObjectType custom = new ObjectType("MyWidget", "Widget", false);
            custom.PropertyCollection = new PropertyCollection();
            custom.PropertyCollection.Add(Used("Layer", 8));
            // A non-entity type goes in the rollover tooltip list, which is kept apart from
            // ObjectTypes, as the count of 2 below shows.
            cs.MenuGroup.RolloverTooltipObjectTypes.Add(custom);

            CustomizationSection reopened = SaveAndReopen(cs, "qp.cui");

            ObjectTypeCollection types = reopened.MenuGroup.ObjectTypes;
            Assert.Equal(2, types.Count);
            ObjectType readLine = Find(types, "AcDbLine");
            Assert.Equal("Line", readLine.DisplayName);
            Assert.True(readLine.IsEntityType);
            // Properties come back in the order they were added: Color at 0 and the Geometry
            // category at 1.
            ObjectProperty color = (ObjectProperty)readLine.PropertyCollection[0];
            Assert.Equal("Color", color.Name);
            Assert.Equal(62, color.dispid);
            Assert.Equal(ePropertyState.Use, color.state);
            ObjectPropertyCategory readGeometry = (ObjectPropertyCategory)readLine.PropertyCollection[1];
            Assert.Equal("Geometry", readGeometry.Name);
            Assert.Equal(3, readGeometry.categoryId);
            ObjectProperty readLength = (ObjectProperty)readGeometry.PropertyList[0];
            Assert.Equal(-23, readLength.dispid);
            Assert.Equal(length.guid, readLength.guid);
            Assert.True(readLength.compareByGuid);

            ObjectSubtype readSubtype = (ObjectSubtype)Find(types, "AcDbBlockReference").SubtypeList[0];
            Assert.Equal(dynamicBlock.GUID, readSubtype.GUID);
            Assert.Equal("Dynamic Block", readSubtype.DisplayName);
            Assert.Equal("Name", readSubtype.PropertyCollection[0].Name);

            ObjectType readCustom = reopened.MenuGroup.RolloverTooltipObjectTypes.Cast<ObjectType>().Single();
            Assert.Equal("Widget", readCustom.DisplayName);
            Assert.False(readCustom.IsEntityType);
            Assert.Equal(8, ((ObjectProperty)readCustom.PropertyCollection[0]).dispid);
        }

        [Fact]
        public void OnlyPropertiesInUseAndTypesAndSubtypesWithAnyAreSaved()
        {
            CustomizationSection cs = NewSection("QP");
            ObjectType circle = new ObjectType("AcDbCircle", "Circle", true);
            circle.PropertyCollection = new PropertyCollection();
            // A property made without Used keeps its default state, which is not Use, so Linetype
            // is dropped while Radius stays.
            circle.PropertyCollection.Add(new ObjectProperty("Linetype", 6));
            circle.PropertyCollection.Add(Used("Radius", 40));
            cs.MenuGroup.ObjectTypes.Add(circle);

            ObjectType arc = new ObjectType("AcDbArc", "Arc", true);
            arc.PropertyCollection = new PropertyCollection();
            arc.PropertyCollection.Add(new ObjectProperty("Linetype", 6));
            // Arc's only property is unused, so the whole type is left out.
            cs.MenuGroup.ObjectTypes.Add(arc);

            ObjectType block = new ObjectType("AcDbBlockReference", "Block Reference", true);
            ObjectSubtype used = new ObjectSubtype("AcDbBlockReference", "Dynamic Block", true, "{11111111-2222-3333-4444-555555555555}");
            used.PropertyCollection = new PropertyCollection();
            used.PropertyCollection.Add(Used("Name", 1));
            ObjectSubtype unused = new ObjectSubtype("AcDbBlockReference", "Xref", true, "{66666666-7777-8888-9999-000000000000}");
            unused.PropertyCollection = new PropertyCollection();
            // The Xref subtype has only an unused property and is dropped, while the block type
            // survives through its used subtype.
            unused.PropertyCollection.Add(new ObjectProperty("Path", 2));
            block.SubtypeList.Add(used);
            block.SubtypeList.Add(unused);
            cs.MenuGroup.ObjectTypes.Add(block);

            ObjectType text = new ObjectType("AcDbText", "Text", true);
            ObjectSubtype noProperties = new ObjectSubtype("AcDbText", "Annotative", true, "{AAAAAAAA-BBBB-CCCC-DDDD-EEEEEEEEEEEE}");
            // A subtype with no property collection at all is dropped, and the Text type goes with
            // it.
            text.SubtypeList.Add(noProperties);
            cs.MenuGroup.ObjectTypes.Add(text);

            ObjectTypeCollection types = SaveAndReopen(cs, "rules.cui").MenuGroup.ObjectTypes;

            ObjectType readCircle = Find(types, "AcDbCircle");
            Assert.Equal("Radius", readCircle.PropertyCollection.Cast<ObjectPropertyBase>().Single().Name);
            Assert.Null(Find(types, "AcDbArc"));
            Assert.Equal("Dynamic Block", Find(types, "AcDbBlockReference").SubtypeList.Cast<ObjectSubtype>().Single().DisplayName);
            Assert.Null(Find(types, "AcDbText"));
        }
    }
}
